/*
 * Using it sets the light sector to EAngle.Angle90, discards the Lv1 ability, and then asks
 * GamePlayCtrl to refresh the light.
 */
using UnityEngine;

public class AbilityVisionLv2 : Ability {

    public override void UseAbility()
    {
        base.UseAbility();

        MonoSingleton<GamePlayCtrl>.Instance.LightSector.UseAngle(PlayerLightSector.EAngle.Angle90, true);
        MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.VisionLv1.DiscardAbility();
        MonoSingleton<GamePlayCtrl>.Instance.NeedUpdateLight();
    }
}
