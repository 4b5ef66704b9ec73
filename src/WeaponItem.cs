/*
 * Base class for items that give the player a gun. Subclasses supply the gun through GetGun, and
 * RunEffect applies the stored upgrade level to it before placing the item in the gun package.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponItem : Item
{
    /// <summary>
    /// Stays 0 unless SetUpgradeLv runs; a value of 0 or less leaves the gun's level as it was.
    /// </summary>
    private int _upgradeLv;
    public void SetUpgradeLv(int uplv)
    {
        _upgradeLv = uplv;
    }
    public int GetUpgradeLv()
    {
        return _upgradeLv;
    }

    public virtual Gun GetGun()
    {
        return null;
    }

    public override void RunEffect()
    {
        // first find weapon by type, then add to it
        Gun gun = GetGun();
        if(gun == null)
        {
            Debug.LogError("can not find weapon item to use");
        }
        if(GetUpgradeLv() > 0 && gun != null)
        {
            gun.SetUpgradeLevel(GetUpgradeLv());
        }

        // A slot index of -1 means no slot is free, and then the item is not placed.
        int freeSlot = GamePlayCtrl.Instance.Player.GunPackage.GetFreeSlotIdx();
        if(freeSlot > -1)
        {
              GamePlayCtrl.Instance.Player.GunPackage.UseWeaponItem(freeSlot,this);
        }
    }
}
