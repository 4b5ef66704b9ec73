/*
 * One navigable entry. RunHover and RunLeaveHover toggle an optional highlight object and raise
 * inspector events. RunOnConfirm raises OnConfirm and then clicks an optional button. In
 * keyboard-mouse mode, pointer entry makes the owning UISeqController select this item.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISeqItem : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject HoverGO;
    public Button ConfirmUseBtn;
    public UISeqController Owner;

    [System.Serializable]
    public class ItemActionEvent : UnityEvent { }
    public ItemActionEvent OnConfirm;
    public ItemActionEvent OnHover;
    public ItemActionEvent OnLeaveHover;



    protected void Awake()
    {
        // The highlight starts hidden, and the controller turns it on for the current item.
        if (HoverGO != null)
            HoverGO.SetActive(false);
    }

    public void RunHover()
    {
        if (HoverGO != null)
            HoverGO.SetActive(true);

        if (OnHover != null)
            OnHover.Invoke();
    }

    public void RunLeaveHover()
    {
        if (HoverGO != null)
            HoverGO.SetActive(false);

        if (OnLeaveHover != null)
            OnLeaveHover.Invoke();
    }

    public void RunOnConfirm()
    {
        if (OnConfirm != null)
            OnConfirm.Invoke();

        // Checks only that the button is interactable, not that it is active in the hierarchy.
        if (ConfirmUseBtn != null && ConfirmUseBtn.interactable)
            ConfirmUseBtn.onClick.Invoke();
    }

    public void InteractableBtn()
    {
    }

    public void SelectMe()
    {
        // Does nothing until the controller's InitIdx has assigned Owner.
        if(Owner != null)
        {
            Owner.SetIdxByItem(this);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // In other input modes, pointer entry leaves the controller's cursor unchanged.
        if(GameInputCtrl.InputMode == GameInputCtrl.EInputMode.KeyboardMouse)
        {
            SelectMe();
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (GameInputCtrl.InputMode == GameInputCtrl.EInputMode.KeyboardMouse)
        {
        }
    }
}
