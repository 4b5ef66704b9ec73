/*
 * Runs a horizontal carousel over the children of ParentTrans using DOTween. The focused child is
 * scaled to 1 and the others shrink to UnfocusScale. The parent slides so the focused child sits
 * at offset -(index * GridLen), and only the focused child's button stays interactable. Prev and
 * next buttons are greyed out at the ends. Awake calls DetectChildren, which takes a snapshot of
 * the children, sizes the parent, and moves focus from -1 to 0; OnFocusChanged fires after every
 * successful move.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class UIScrollFocus : MonoBehaviour
{
    public float UnfocusScale = 0.4f;
    public float ChangeFocusAnimDuration = 0.3f;
    public Transform ParentTrans;

    public Button BtnPrev;
    public Button BtnNext;

    public bool UseItemButtonEnable = true;

    public GridLayoutGroup GLG;

    /// <summary>
    /// This is the distance the parent moves per item, and DetectChildren replaces it with cell
    /// width plus spacing when a GridLayoutGroup is present.
    /// </summary>
    public float GridLen = 100;//x direction
    public Transform[] ChildrenTrans;
    public int CurrIdx = 0;

    public event UnityAction OnFocusChanged;

    protected virtual void Awake()
    {
        DetectChildren();
        if (BtnPrev != null)
            BtnPrev.onClick.AddListener(FocusPrevious);
        if (BtnNext != null)
            BtnNext.onClick.AddListener(FocusNext);
    }
    public void DetectChildren()
    {
        // Starting at -1 lets the following FocusNext land on 0, running the animation and the
        // event. With no children, FocusNext returns at once and CurrIdx stays -1.
        CurrIdx = -1;
        ChildrenTrans = new Transform[ParentTrans.childCount];

        for (int i = 0; i < ParentTrans.childCount; i++)
        {
            ChildrenTrans[i] = ParentTrans.GetChild(i);
        }

        GLG = ParentTrans.GetComponent<GridLayoutGroup>();
        if (GLG != null)
        {
            GridLen = GLG.cellSize.x + GLG.spacing.x;

            var rect = GLG.GetComponent<RectTransform>();
            if (rect != null)
            {
                // The trailing spacing is removed: with cell 100, spacing 20 and 5 children,
                // GridLen is 120 and the width is 600 - 20 = 580.
                rect.sizeDelta = new Vector2( (GridLen*ParentTrans.childCount)- GLG.spacing.x, rect.rect.height);
            }
        }

        FocusNext();
    }

    public void FocusPrevious()
    {
        if (CurrIdx == 0)
            return;
        CurrIdx--;
        AnimCurrent();
        OnFocusChanged?.Invoke();
    }
    public void FocusNext()
    {
        // Focus stops at the last child; a call there changes nothing and raises no event.
        if (CurrIdx >= ChildrenTrans.Length - 1)
            return;
        CurrIdx++;
        AnimCurrent();
        OnFocusChanged?.Invoke();
    }

    /// <summary>
    /// With skipAnim, scale and position are set at once and running tweens are killed so they
    /// cannot overwrite the new values.
    /// </summary>
    public void AnimCurrent(bool skipAnim = false)
    {
        if (ChildrenTrans == null || ChildrenTrans.Length == 0)
            return;
        //current Biger
        if (skipAnim)
        {
            ChildrenTrans[CurrIdx].localScale = Vector3.one;
            // DOKill(false) stops tweens without completing them, so the scale just assigned stays
            // in place.
            ChildrenTrans[CurrIdx].DOKill(false);
        }
        else
        {
            ChildrenTrans[CurrIdx].DOScale(1, ChangeFocusAnimDuration);
        }
        //move
        var parentRect = ParentTrans.GetComponent<RectTransform>();
        if (parentRect != null)
        {
            if (skipAnim)
            {
                parentRect.DOKill(false);
                // For index 3 with GridLen 120, the parent goes to x = -360.
                parentRect.localPosition = new Vector3(-(CurrIdx * GridLen), parentRect.localPosition.y,parentRect.localPosition.z);
            }
            else
            {
                parentRect.DOLocalMoveX(-(CurrIdx * GridLen), ChangeFocusAnimDuration);
            }
        }
        //others Smaller
        for (int i = 0; i < ChildrenTrans.Length; i++)
        {
            var btn = ChildrenTrans[i].GetComponent<Button>();
            if (CurrIdx == i)
            {
                if(btn != null) btn.interactable = true;
            }
            else
            {
                if (btn != null) btn.interactable = false;
                if (skipAnim)
                {
                    ChildrenTrans[i].DOKill(false);
                    ChildrenTrans[i].localScale = new Vector3(UnfocusScale, UnfocusScale, UnfocusScale);
                }
                else
                {
                    // Running tweens on this child are paused before the shrink starts, and the
                    // shrink takes a third of the focus duration.
                    ChildrenTrans[i].DOPause();
                    ChildrenTrans[i].DOScale(UnfocusScale, ChangeFocusAnimDuration / 3);
                }
            }
        }

        //Prev/Next Btn enable
        if (CurrIdx == 0)
        {
            if (BtnPrev != null)
            {
                BtnPrev.interactable = false;
                var imgs = BtnPrev.GetComponentsInChildren<Image>();
                if (imgs != null)
                {
                    for (int inx = 0; inx < imgs.Length; inx++)
                    {
                        imgs[inx].color = Color.gray;
                    }
                }
            }
        }
        else
        {
            if (BtnPrev != null)
            {
                BtnPrev.interactable = true;
                var imgs = BtnPrev.GetComponentsInChildren<Image>();
                if (imgs != null)
                {
                    for (int inx = 0; inx < imgs.Length; inx++)
                    {
                        imgs[inx].color = Color.white;
                    }
                }
            }
        }
        // With a single child, index 0 is also the last index, so both buttons end up disabled.
        if (CurrIdx == ChildrenTrans.Length-1)
        {
            if (BtnNext != null)
            {
                BtnNext.interactable = false;
                var imgs = BtnNext.GetComponentsInChildren<Image>();
                if (imgs != null)
                {
                    for (int inx = 0; inx < imgs.Length; inx++)
                    {
                        imgs[inx].color = Color.gray;
                    }
                }
            }
        }
        else
        {
            if (BtnNext != null)
            {
                BtnNext.interactable = true;
                var imgs = BtnNext.GetComponentsInChildren<Image>();
                if (imgs != null)
                {
                    for (int inx = 0; inx < imgs.Length; inx++)
                    {
                        imgs[inx].color = Color.white;
                    }
                }
            }
        }
    }

    public Transform GetCurrentFocus()
    {
        // Returns null when the index is out of range, for example when no children left CurrIdx
        // at -1.
        if (ChildrenTrans == null || ChildrenTrans.Length == 0 || CurrIdx < 0 || CurrIdx >= ChildrenTrans.Length)
            return null;

        return ChildrenTrans[CurrIdx];
    }

    public void InvokeCurrentFocusBtn()
    {
        var curr = GetCurrentFocus();
        if (curr == null)
            return;

        var btn = curr.GetComponent<Button>();
        if (btn != null)
        {
            // onClick.Invoke runs the listeners directly without checking the button's
            // interactable state.
            btn.onClick.Invoke();
        }
    }
}
