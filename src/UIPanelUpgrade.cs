/*
 * Runs the upgrade panel: it switches between a skill and an ability scroll view, putting both
 * back at the top, and refreshes the star label and each child UIUpgradeItem's purchase info on
 * Start and on every enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelUpgrade : UIPanel
{
    public UIUpgradeTypeCtrl UpgradeTabTypeCtrl;
    public ScrollRect ScrollViewSkill;
    public ScrollRect ScrollViewAbilities;
    public Text TxtStarNumber;

    public void Start()
    {
        RefreshAfterPurchase();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        
        // Start also refreshes and runs after the first OnEnable, so the first enable refreshes
        // twice.
        RefreshAfterPurchase();
    }

    public void ShowAsSkillUpgrade()
    {
        ScrollViewSkill.gameObject.SetActive(true);
        ScrollViewAbilities.gameObject.SetActive(false);
        ScrollViewSkill.verticalNormalizedPosition = 1.0f;
        ScrollViewAbilities.verticalNormalizedPosition = 1.0f;
    }

    public void ShowAsAbilityUpgrade()
    {
        ScrollViewSkill.gameObject.SetActive(false);
        ScrollViewAbilities.gameObject.SetActive(true);
        ScrollViewSkill.verticalNormalizedPosition = 1.0f;
        ScrollViewAbilities.verticalNormalizedPosition = 1.0f;
    }

    public void RefreshStarNumber()
    {
        TxtStarNumber.text = "" + GameGlobalData.StarAmount;
    }

    public void RefreshAllUpgradeItems()
    {
        // GetComponentsInChildren skips inactive objects by default, so items in the hidden scroll
        // view are not refreshed here.
        UIUpgradeItem[] items = transform.GetComponentsInChildren<UIUpgradeItem>();

        if (items != null)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] != null)
                    items[i].RefreshPuchaseInfo();
            }
        }
    }

    public void RefreshAfterPurchase()
    {
        RefreshStarNumber();
        RefreshAllUpgradeItems();
    }
}
