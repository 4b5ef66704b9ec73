/*
 * Subscribes DealFocusChanged to ScrollFocus.OnFocusChanged in Start, so ScrollFocus must be
 * assigned by then.
 */
using UnityEngine;

public class UIResolutionCtrl : MonoBehaviour
{
    public UIScrollFocus ScrollFocus;

    protected void Start()
    {

        ScrollFocus.OnFocusChanged += DealFocusChanged;
    }

    protected void DealFocusChanged()
    {

    }
}
