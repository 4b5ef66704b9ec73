/*
 * Positive card that raises the upgrade level of each gun slot the player holds. It applies in any
 * game mode.
 */
using System;

public class CIGunLvPlus : CardItem
{
    public override ECategory GetCategory()
    {
        return ECategory.Positive;
    }


    public override String GetName()
    {
        return "ci_gun_lv_plus";
    }

    public override String GetDescribe()
    {
        return "ci_gun_lv_plus";
    }


    public override String GetIconPath()
    {
        return "Sprites/UI/Icons/Cards/GunLvPlus";
    }

    public override String GetExplanation()
    {
        return "";
    }

    public override void RunEffect()
    {
        // Each slot is checked on its own, so an empty first or second slot is skipped while the
        // other slot still levels up. With both slots empty, the card has no effect.
        if (GamePlayCtrl.Instance.Player.GunPackage.Slot0 != null)
        {
            GamePlayCtrl.Instance.Player.GunPackage.Slot0.SetUpgradeLevelUp();
        }

        if (GamePlayCtrl.Instance.Player.GunPackage.Slot1 != null)
        {
            GamePlayCtrl.Instance.Player.GunPackage.Slot1.SetUpgradeLevelUp();
        }
    }
}
