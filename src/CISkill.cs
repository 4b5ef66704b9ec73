/*
 * Card that offers one skill from the endless mode's skill pool. Its name, description and icon
 * come from that skill, and each is an empty string until a skill is held. GetItem draws a skill
 * through Reroll on first use. RunEffect hands the skill to the level-complete panel as a forced
 * pick. Before calling ConfirmUseSetItem, it tells the panel not to close on its next confirm and
 * hides the skill switch panel's cancel button.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CISkill : CardItem
{
    private SkillItem _resultItem;
    public override ECategory GetCategory()
    {
        return ECategory.Neutral;

    }


    public override String GetName()
    {
        if (_resultItem == null)
        {
            return "";
        }

        return _resultItem.GetName();
    }

    public override String GetDescribe()
    {
        if (_resultItem == null)
        {
            return "";
        }

        return _resultItem.GetDescribe();
    }

    public override String GetLocalizedDescribe()
    {
        if (_resultItem == null)
        {
            return "";
        }

        // Puts the localized must-take prefix in front of the skill's localized name, followed by
        // a colon and the localized text for its describe key.
        return JsonLocalization.GetLanText("prefix_must_take") + _resultItem.GetLocalizedName() + ":" +
               JsonLocalization.GetLanText(_resultItem.GetDescribe());
    }


    public override String GetIconPath()
    {
        if (_resultItem == null)
        {
            return "";
        }

        return _resultItem.GetIconPath();
    }

    public void SetItem(SkillItem item)
    {
        _resultItem = item;
    }

    public override void Reroll()
    {
        Item[] items = GamePlayCtrl.Instance.EndlessLevelMode.GetSkillCategoryItems(1);
        // Takes the first of the single requested items and casts it to SkillItem.
        SetItem((SkillItem) items[0]);
    }

    public SkillItem GetItem()
    {
        if (_resultItem == null)
        {
            Reroll();
        }

        return _resultItem;
    }

    public override void RunEffect()
    {
        if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
            
            // Both flags are set before ConfirmUseSetItem, so they are already in place when the
            // panel handles this pick.
            UICanvas.Instance.PanelEndlessLevelComplete._doNotCloseNextComfirm = true;

            UICanvas.Instance.PanelEndlessLevelComplete.PanelChooseItemSkillSwitch.HideCancelBtn = true;
            UICanvas.Instance.PanelEndlessLevelComplete.ConfirmUseSetItem(this.GetItem());
        }
    }
}
