/*
 * Card that offers one weapon from the endless mode's gun pool. Its name, description and icon
 * come from that weapon, and each is an empty string until a weapon is held. GetItem draws a
 * weapon through Reroll on first use. RunEffect hands the weapon to the level-complete panel as a
 * forced pick. Before calling ConfirmUseSetItem, it tells the panel not to close on its next
 * confirm and hides the gun switch panel's cancel button.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CIGun : CardItem
{
    private WeaponItem _resultItem;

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

        // Puts the localized must-take prefix in front of the weapon's localized name, followed by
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

    public void SetItem(WeaponItem item)
    {
        _resultItem = item;
    }

    public override void Reroll()
    {
        Item[] items = GamePlayCtrl.Instance.EndlessLevelMode.GetGunCategoryItems(1);
        // Takes the first of the single requested items and casts it to WeaponItem.
        SetItem((WeaponItem) items[0]);
    }

    public WeaponItem GetItem()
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
            UICanvas.Instance.PanelEndlessLevelComplete.PanelChooseItemGunSwitch.HideCancelBtn = true;
            UICanvas.Instance.PanelEndlessLevelComplete.ConfirmUseSetItem(this.GetItem());
        }
    }
}
