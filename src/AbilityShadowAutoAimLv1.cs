/*
 * Using it enables auto-aim on the player's shadow gun skill by setting CanUseAutoAim.
 */
using UnityEngine;

public class AbilityShadowAutoAimLv1 : Ability {
    
    public override void UseAbility()
    {
        base.UseAbility();

        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.ShadowGun.CanUseAutoAim = true;
    }
}
