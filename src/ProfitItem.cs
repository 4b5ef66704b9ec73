/*
 * Four weapon item types each supply a name key, a description key, an icon path and a gun
 * instance for the shared WeaponItem logic. Each RunEffect defers to WeaponItem.RunEffect, which
 * fetches the gun through GetGun, applies any stored upgrade level and places the item in a free
 * gun slot.
 */
using UnityEngine;

/// <summary>
/// GetGun reads the gun from the current GamePlayCtrl player's GunPackage on every call, so the
/// player must already be set up when the item is used.
/// </summary>
public class WIAssaultRifleGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_assault_rifle_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_assault_rifle_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/assault_rifle_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.AssaultRifleGun;
    }
    /// <summary>
    /// Overriding only to call the base leaves the WeaponItem behaviour unchanged.
    /// </summary>
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
public class WIBazukaGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_bazuka_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_bazuka_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/bazuka_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.BazukaGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
public class WICrossbow : WeaponItem
{
    public override string GetName()
    {
        return "wp_crossbow";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_crossbow";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/Crossbow";
    }

    /// <summary>
    /// The package property is CrossBowGun while the icon path uses Crossbow; each string must
    /// match its own asset or key exactly.
    /// </summary>
    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.CrossBowGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
public class WIDrillGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_drill";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_drill";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/Drill";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.DrillGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
