/*
 * When used, checks gun slot 0 and then slot 1 for a WIRifleGun. On the first match it reads that
 * slot's upgrade level, takes the rifle off, and calls RunEffect on a new WIRifleXGun set to the
 * same level. Only one slot is converted per use.
 */
using UnityEngine;

public class AbilityRifleXCmpntLv1 : Ability
{

    public override void UseAbility()
    {
        base.UseAbility();

        if(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null ) 
        {
            if(typeof(WIRifleGun).IsInstanceOfType(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item))
            {
                // Read before TakeOffGun so the replacement keeps the removed rifle's upgrade
                // level.
                int oldUpGradeLv = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0.UpgradeLevel;
                MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun(0);
                
                WIRifleXGun rifleXGun = new WIRifleXGun();
                rifleXGun.SetUpgradeLv(oldUpGradeLv);
                rifleXGun.RunEffect();
                // Returning here keeps slot 1 from also being converted when both slots hold
                // rifles.
                return;
            }
        }
        if(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
        {
            if(typeof(WIRifleGun).IsInstanceOfType(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item))
            {
                int oldUpGradeLv = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1.UpgradeLevel;
                MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun(1);

                WIRifleXGun rifleXGun = new WIRifleXGun();
                rifleXGun.SetUpgradeLv(oldUpGradeLv);
                rifleXGun.RunEffect();
            }
        }
    }
}
