using UnityEngine;

/// <summary>
/// A row of tab heads of which one is selected; subclasses react in OnHeadSelectedDo.
/// </summary>
public class UITabCtrl : MonoBehaviour
{
    public UITabHead[] TabHeads;

    protected UITabHead _selectedHead;

    /// <summary>
    /// Heads left unset are taken from the children here, before any OnEnable reads them.
    /// </summary>
    protected void Awake()
    {
        if (TabHeads == null || TabHeads.Length == 0)
        {
            TabHeads = GetComponentsInChildren<UITabHead>(true);
        }
    }

    protected virtual void Start()
    {
    }

    public void OnHeadSelected(UITabHead head)
    {
        if (head == _selectedHead)
        {
            head.RunTabSelectAgainEffect();
        }
        else
        {
            _selectedHead = head;
            head.RunTabEffect();
        }
        OnHeadSelectedDo(head);
    }

    public virtual void OnHeadSelectedDo(UITabHead tabHead)
    {
    }
}
