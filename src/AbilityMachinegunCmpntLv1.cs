/*
 * When used, checks gun slot 0 and then slot 1 of the player's gun package for a WIMachineGun. On
 * the first match it reads that slot's upgrade level, takes the gun off, and calls RunEffect on a
 * new WISuperHeavyMachinegun set to the same level. Only one slot is converted per use.
 */
using UnityEngine;

public class AbilityMachinegunCmpntLv1 : Ability
{

    public override void UseAbility()
    {
        base.UseAbility();

        if(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null ) 
        {
            if(typeof(WIMachineGun).IsInstanceOfType(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item))
            {
                // Read before TakeOffGun so the new gun starts at the level of the gun it
                // replaces.
                int oldUpGradeLv = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0.UpgradeLevel;
                MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun(0);
                
                WISuperHeavyMachinegun SuperHeavyMachinegun = new WISuperHeavyMachinegun();
                SuperHeavyMachinegun.SetUpgradeLv(oldUpGradeLv);
                SuperHeavyMachinegun.RunEffect();
                // Returning here keeps slot 1 from also being converted when both slots hold
                // machine guns.
                return;
            }
        }
        if(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
        {
            if(typeof(WIMachineGun).IsInstanceOfType(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item))
            {
                int oldUpGradeLv = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1.UpgradeLevel;
                MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun(1);

                WISuperHeavyMachinegun SuperHeavyMachinegun = new WISuperHeavyMachinegun();
                SuperHeavyMachinegun.SetUpgradeLv(oldUpGradeLv);
                SuperHeavyMachinegun.RunEffect();
            }
        }
    }
}
