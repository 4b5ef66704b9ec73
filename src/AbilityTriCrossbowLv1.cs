/*
 * When used, checks gun slot 0 and then slot 1 for a WICrossbow. On the first match it reads that
 * slot's upgrade level, takes the crossbow off, and calls RunEffect on a new WITriCrossbow set to
 * the same level. Only one slot is converted per use.
 */
using UnityEngine;

public class AbilityTriCrossbowLv1 : Ability {

    public override void UseAbility()
    {
        base.UseAbility();

        if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item != null )
        {
            if(typeof(WICrossbow).IsInstanceOfType(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item))
            {
                // Read before TakeOffGun so the new crossbow starts at the removed one's upgrade
                // level.
                int oldUpGradeLv = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0.UpgradeLevel;
                MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun(0);
                
                WITriCrossbow ThreeCrossbow = new WITriCrossbow();
                ThreeCrossbow.SetUpgradeLv(oldUpGradeLv);       
                ThreeCrossbow.RunEffect();
                // Returning here keeps slot 1 from also being converted when both slots hold
                // crossbows.
                return;
            }
        }
        if (MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item != null)
        {
            if(typeof(WICrossbow).IsInstanceOfType(MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item))
            {
                int oldUpGradeLv = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1.UpgradeLevel;
            MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.TakeOffGun(1);
                        
                WITriCrossbow ThreeCrossbow = new WITriCrossbow();
                ThreeCrossbow.SetUpgradeLv(oldUpGradeLv);       
                ThreeCrossbow.RunEffect();
            }
        }
    }
}
