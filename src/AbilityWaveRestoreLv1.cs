/*
 * Using it sets the wave-start HP restore rate of both the arcade and endless level modes to
 * RestoreRate, which is 15 by default. PlayHeartEffect shows HeartEffect, then hides it four
 * seconds later through a named Invoke of CloseHeartEffect.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class AbilityWaveRestoreLv1 : Ability {

    public int RestoreRate = 15;
    public GameObject HeartEffect;

    public int GetRate()
    {
        return RestoreRate;
    }

    public void PlayHeartEffect()
    {
        HeartEffect.SetActive(true);
        Invoke("CloseHeartEffect", 4f);
    }

    public void CloseHeartEffect()
    {
        HeartEffect.SetActive(false);
    }

    
    public override void UseAbility()
    {
        base.UseAbility();

        MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.WaveStartRestoreHPRate = GetRate();
        MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.WaveStartRestoreHPRate = GetRate();
    
    }
}
