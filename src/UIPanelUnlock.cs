/*
 * Runs the unlock panel, which switches between a skill list and an ability list and keeps the
 * star count and each UIUnlockResearchItem's purchase info current. When ads are in use, enabling
 * starts a once-a-second gift poll and may show a banner, and disabling cancels invocations and
 * hides the banner.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIPanelUnlock : UIPanel
{
    public UIUnlockTypeCtrl TabTypeCtrl;
    public ScrollRect ScrollViewSkill;
    public ScrollRect ScrollViewAbilities;
    public Text TxtStarNumber;
    public GameObject ADGiftButton;
    public UIUnlockResearchItemOrder SkillItemsOrder;
    public UIUnlockResearchItemOrder AbilityItemsOrder;
    
    public void Start()
    {
        RefreshAfterPurchase();
        // Start runs after the first OnEnable, so the gift button is hidden after that first
        // enable until a later RefreshADTGift shows it.
        ADGiftButton.SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        RefreshAfterPurchase();
        RefreshItemsOrder();
        // A vertical normalized position of 1 is the top of a ScrollRect.
        ScrollViewSkill.verticalNormalizedPosition = 1.0f;
        ScrollViewAbilities.verticalNormalizedPosition = 1.0f;

        if (ADUtil.IsUsingAD())
        {
            InvokeRepeating("RefreshADTGift", 0.0f, 1.0f);

            // Shows the banner only when the PlayTimes statistic minus one is above 10, so a stat
            // of 12 gives 11 and shows it.
            if (GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes)-1 > 10)
                ADUtil.Instance.ShowBannerAD();
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Stops both the one-second RefreshADTGift poll and any RefreshItemsOrder call still
        // pending from the Show methods.
        CancelInvoke();

        if (ADUtil.IsUsingAD())
        {
            ADUtil.Instance.HideBannerAD();
        }

    }

    public void ShowAsSkillUnlock()
    {
        ScrollViewSkill.gameObject.SetActive(true);
        ScrollViewAbilities.gameObject.SetActive(false);
        ScrollViewSkill.verticalNormalizedPosition = 1.0f;
        ScrollViewAbilities.verticalNormalizedPosition = 1.0f;

        RefreshAfterPurchase();

        Invoke("RefreshItemsOrder", 0.02f);
    }

    public void ShowAsAbilityUnlock()
    {
        ScrollViewSkill.gameObject.SetActive(false);
        ScrollViewAbilities.gameObject.SetActive(true);
        ScrollViewSkill.verticalNormalizedPosition = 1.0f;
        ScrollViewAbilities.verticalNormalizedPosition = 1.0f;
        
        RefreshAfterPurchase();

        Invoke("RefreshItemsOrder", 0.02f);
    }

    public void ShowToggle()
    {
        // Switches to whichever list is not active now, and moves the tab selection to head 1 or 0
        // only when that head exists.
        if (ScrollViewSkill.gameObject.activeInHierarchy)
        {
            if (TabTypeCtrl.TabHeads != null && TabTypeCtrl.TabHeads.Length > 1)
                TabTypeCtrl.OnHeadSelected(TabTypeCtrl.TabHeads[1]);

            ShowAsAbilityUnlock();
        }
        else
        {
            if (TabTypeCtrl.TabHeads != null && TabTypeCtrl.TabHeads.Length > 0)
                TabTypeCtrl.OnHeadSelected(TabTypeCtrl.TabHeads[0]);

            ShowAsSkillUnlock();
        }
    }

    public void RefreshStarNumber()
    {
        TxtStarNumber.text = "" + GameGlobalData.StarAmount;
    }

    public void RefreshAllUnlockItems()
    {
        UIUnlockResearchItem[] items = transform.GetComponentsInChildren<UIUnlockResearchItem>();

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
        RefreshAllUnlockItems();
    }

    public void RefreshStarNumberWhenChanged()
    {
        // Compares the text form of StarAmount with the label, so the items are refreshed only
        // when the count has changed since the last refresh.
        if (GameGlobalData.StarAmount.ToString() != this.TxtStarNumber.text)
        {
            RefreshStarNumber();
            RefreshAllUnlockItems();
        }
    }

    public void RefreshItemsOrder()
    {
    }

    public void RefreshADTGift()
    {
        if (ADUtil.IsUsingAD())
        {
            // While a gift is ready only the button is shown; the star check runs only on polls
            // where no gift is ready.
            if (ADUtil.Instance.IsGiftReady())
            {
                ADGiftButton.SetActive(true);
            }
            else
            {
                ADGiftButton.SetActive(false);

                RefreshStarNumberWhenChanged();
            }
        }
    }
}
