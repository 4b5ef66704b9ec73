/*
 * Scrolls a scroll view during non-mouse navigation. After a move, it takes the focused item's
 * vertical offset from the mask's position as a fraction of the mask height, and nudges the
 * scrollbar when that fraction passes an upper or lower threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScrollViewSeqWalker : MonoBehaviour
{
    public Scrollbar ScrollRar;
    public RectTransform FullMask;
    public UISeqController SeqController;

    public float ScrollBarMoveDelta = 0.1f;
    public float GoUpYPercent = 0.2375f;
    public float GoDownYPercent = -0.2375f;

    public void ItemScrollMoveUp()
    {

        // Returns early in keyboard-mouse mode; only the other input modes scroll from here.
        if (GameInputCtrl.InputMode == GameInputCtrl.EInputMode.KeyboardMouse)
        {
            return;
        }
        UISeqItem itemToWatch = SeqController.GetCurrentItem();
        if (itemToWatch == null)
        {
            return;
        }

        float heightFull = FullMask.rect.height;
        float yAnchor = FullMask.position.y;
        float yItem = itemToWatch.transform.position.y;
        Debug.Log("heightFull = " + heightFull + ", yAnchor=" + yAnchor + ", yItem=" + yItem);

        // Example: with a mask height of 400 and the item 100 above the mask position, 100/400 =
        // 0.25 > 0.2375, so the scrollbar value rises by 0.1.
        if ((yItem - yAnchor) / heightFull > GoUpYPercent)
        {
            ScrollRar.value += ScrollBarMoveDelta;
        }
    }

    public void ItemScrollMoveDown()
    {

        if (GameInputCtrl.InputMode == GameInputCtrl.EInputMode.KeyboardMouse)
        {
            return;
        }
        UISeqItem itemToWatch = SeqController.GetCurrentItem();
        if (itemToWatch == null)
        {
            return;
        }

        float heightFull = FullMask.rect.height;
        float yAnchor = FullMask.position.y;
        float yItem = itemToWatch.transform.position.y;
        Debug.Log("heightFull = " + heightFull + ", yAnchor=" + yAnchor + ", yItem=" + yItem);

        // Mirror test: with the item 100 below the mask position, -100/400 = -0.25 < -0.2375, so
        // the scrollbar value drops by 0.1.
        if ((yItem - yAnchor) / heightFull < GoDownYPercent)
        {
            ScrollRar.value -= ScrollBarMoveDelta;
        }
    }
}
