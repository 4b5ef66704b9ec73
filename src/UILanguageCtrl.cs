/*
 * Shows the active localization language in a scrolling option list and switches the language when
 * the focused option changes.
 */
using UnityEngine;

public class UILanguageCtrl : MonoBehaviour {
    public UIScrollFocus ScrollFocus;
    public UIPanel OwnerPanel;
    // Use this for initialization
    public void Start () {
        ScrollFocus.OnFocusChanged += OnLanguageChanged;
        string curLang = JsonLocalization.GetUseLan();
        if (ScrollFocus.ChildrenTrans != null)
        {
            for (int i = 0; i < ScrollFocus.ChildrenTrans.Length; i++)
            {
                UIOptionUtil optionUtil = ScrollFocus.ChildrenTrans[i].GetComponent<UIOptionUtil>();
                // Focus moves to the first child whose UIOptionUtil key equals the current
                // language. If no child matches, the focus is left unchanged.
                if (optionUtil !=null && optionUtil.StrKey == curLang)
                {
                    ScrollFocus.CurrIdx = i;
                    ScrollFocus.AnimCurrent(true);
                    break;
                }
            }
        }
    }

    public void OnLanguageChanged()
    {
        UIOptionUtil optionUtil = ScrollFocus.GetCurrentFocus().GetComponent<UIOptionUtil>();
        // An option with no UIOptionUtil or an empty key is ignored. Otherwise the language is
        // stored and the owning panel is reopened.
        if (optionUtil != null && !string.IsNullOrEmpty(optionUtil.StrKey))
        {
            JsonLocalization.SetUseLan(optionUtil.StrKey);
            OwnerPanel.FlashReopenPanel();
        }
    }
}
