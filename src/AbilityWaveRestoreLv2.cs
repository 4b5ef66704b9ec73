/*
 * Using it discards Lv1 and then sets both level modes' wave-start HP restore rate to RestoreRate,
 * which is 30 by default. Because the rate is set after the discard, the Lv2 value is the one left
 * in place.
 */
using UnityEngine;

public class AbilityWaveRestoreLv2 : Ability {

    public int RestoreRate = 30;

    public int GetRate()
    {
        return RestoreRate;
    }

    public override void UseAbility()
    {
        base.UseAbility();

        MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.WaveRestoreLv1.DiscardAbility();
        MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.WaveStartRestoreHPRate = GetRate();
        MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.WaveStartRestoreHPRate = GetRate();
    }
}
