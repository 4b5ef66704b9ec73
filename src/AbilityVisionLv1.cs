/*
 * Using it sets the player's light sector to EAngle.Angle75 and asks GamePlayCtrl to refresh the
 * light.
 */
using UnityEngine;

public class AbilityVisionLv1 : Ability {

    public override void UseAbility()
    {
        base.UseAbility();

        //显示
        MonoSingleton<GamePlayCtrl>.Instance.LightSector.UseAngle(PlayerLightSector.EAngle.Angle75, true);
        MonoSingleton<GamePlayCtrl>.Instance.NeedUpdateLight();
    }
}
