using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown after each endless level: the level's scores, the equipped items, maybe a fate card, and
/// a reward picked by category (gun, skill or ability). Using the reward confirms the level, which
/// closes the panel and runs OnConfirmAction (the next level).
/// </summary>
public class UIPanelEndlessLevelComplete : UIPanel
{
    public Text TxtLevel;
    public Text TxtBaseScore;
    public Text TxtBonusScore;
    public Text TxtNoDamageScore;
    public Text TxtTotalScore;

    public UIEndlessBackpack Backpack;
    public CardsCtrl Cards;

    public GameObject CategoryArea;
    public UISeqController CategoryChooseSeqCtrl;
    public UIHotKeyDealer CategoryHotKeyDealer;

    public GameObject ItemChooseArea;
    public UIItem[] ChooseItems;

    public UI_PanelChooseItemGunSwitch PanelChooseItemGunSwitch;
    public UI_PanelChooseItemSkillSwitch PanelChooseItemSkillSwitch;

    public System.Action OnConfirmAction;

    /// <summary>
    /// Set by a card that swaps an item while the panel is open: the confirm that follows the swap
    /// leaves the panel open and does not go to the next level. Each confirm clears it.
    /// </summary>
    public bool _doNotCloseNextComfirm = false;

    /// <summary>
    /// Opens on the category choice with this level's scores; a fate card shows over it when one
    /// is due.
    /// </summary>
    public void OpenAdapt()
    {
        OpenPanel();
        TxtLevel.text = JsonLocalization.GetLanText("word_level_big") + " " +
                        (int)MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;
        RefreshScore();
        Backpack.RefreshBackpack();
        CategoryArea.SetActive(true);
        ItemChooseArea.SetActive(false);
        ResumeCategoryChooseSeqCtrl();
        Cards.CheckAndShowCards();
    }

    public void RefreshScore()
    {
        EndlessLevelModeCtrl mode = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode;
        TxtBaseScore.text = ((int)mode.BaseScoreThisLevel).ToString();
        TxtBonusScore.text = ((int)mode.BonusScoreThisLevel).ToString();
        TxtNoDamageScore.text = ((int)mode.NoDamageComboScoreThisLevel).ToString();
        TxtTotalScore.text = ((int)mode.ScoreGotInRuntime).ToString();
    }

    /// <summary>
    /// category: 0 gun, 1 skill, 2 ability. Offers as many items of it as there are ChooseItems; a
    /// category with too few left shows an alert and stays on the category choice.
    /// </summary>
    public void ChooseCategory(int category)
    {
        EndlessLevelModeCtrl mode = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode;
        Item[] items;
        if (category == 0)
        {
            items = mode.GetGunCategoryItems(ChooseItems.Length);
        }
        else if (category == 1)
        {
            items = mode.GetSkillCategoryItems(ChooseItems.Length);
        }
        else
        {
            items = mode.GetAbilityCategoryItems(ChooseItems.Length);
        }

        if (items == null)
        {
            MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("alert_no_item_to_choose"));
            return;
        }

        for (int i = 0; i < ChooseItems.Length; i++)
        {
            ChooseItems[i].theItem = items[i];
        }
        CategoryArea.SetActive(false);
        ItemChooseArea.SetActive(true);
        for (int i = 0; i < ChooseItems.Length; i++)
        {
            ChooseItems[i].RefreshItem();
        }
    }

    public void ChooseItem(int idx)
    {
        ConfirmUseSetItem(ChooseItems[idx].theItem);
    }

    /// <summary>
    /// Uses the item, asking which slot it replaces when its slots are full, then confirms.
    /// </summary>
    public void ConfirmUseSetItem(Item item)
    {
        if (item is WeaponItem)
        {
            PanelChooseItemGunSwitch.UseOrSwitch((WeaponItem)item, ConfirmNext);
        }
        else if (item is SkillItem)
        {
            PanelChooseItemSkillSwitch.UseOrSwitch((SkillItem)item, ConfirmNext);
        }
        else
        {
            item.RunEffect();
            ConfirmNext();
        }
    }

    protected void ConfirmNext()
    {
        Backpack.RefreshBackpack();
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshWeaponAndSkillNextUpdate = true;
        MonoSingleton<UICanvas>.Instance.PanelGamePlay.RefreshHPOnDamage();
        if (_doNotCloseNextComfirm)
        {
            _doNotCloseNextComfirm = false;
            return;
        }

        ClosePanel();
        if (OnConfirmAction != null)
        {
            OnConfirmAction();
        }
    }

    /// <summary>
    /// Pauses the category buttons' key navigation while something shows over them.
    /// </summary>
    public void StopCategoryChooseSeqCtrl()
    {
        CategoryChooseSeqCtrl.Usable = false;
        CategoryHotKeyDealer.IsHotKeyUsable = false;
    }

    public void ResumeCategoryChooseSeqCtrl()
    {
        CategoryChooseSeqCtrl.Usable = true;
        CategoryHotKeyDealer.IsHotKeyUsable = true;
    }
}
