using System;
using UnityEngine;

/// <summary>
/// Per-level modifiers that live across a level boundary; ResetInLevelEnd clears them and
/// ResetInLevelStart applies the ones that need the player or the clock at level start.
/// </summary>
[Serializable]
public class EndlessRuntimeExtra
{
    public float NextLevelReduceEnemyRate;
    public float NextLevelIncreaseEnemyRate;
    public bool NextSkillForbbiden;
    public bool ReverseAim;
    public bool HasLevelBack;
    public bool HasLevelNext;
    public bool TimeFaster;
    public bool GlassHeart;
    public bool PowerUp;
    public bool NextWaveWormDisaster;
    public bool NextWaveJumper;
    public bool NextWaveUnderground;
    public bool NextWaveSmoke;
    public bool NextWaveRacing;
    public bool NextWaveMothers;

    public void ResetInLevelEnd()
    {
        NextLevelReduceEnemyRate = 0;
        NextLevelIncreaseEnemyRate = 0;
        if (TimeFaster)
        {
            Time.timeScale = 1f;
        }
        TimeFaster = false;
        GlassHeart = false;
        PowerUp = false;

        // The forbid flag is cleared before the player is asked to cancel, so the cancel runs only
        // when a forbid was pending and a second reset does nothing.
        if (NextSkillForbbiden)
        {
            NextSkillForbbiden = false;
            GamePlayCtrl.Instance.Player.CheckAndCancelSkillForbidden();
        }

        ReverseAim = false;

        NextWaveWormDisaster = false;
        NextWaveJumper = false;
        NextWaveUnderground = false;
        NextWaveSmoke = false;
        NextWaveRacing = false;
        NextWaveMothers = false;
    }

    public void ResetInLevelStart()
    {
        // The flag is left set here so ResetInLevelEnd can see it and undo the forbid once this
        // level ends.
        if (NextSkillForbbiden)
        {
            GamePlayCtrl.Instance.Player.StartSkillForbidden();
        }
        // The level runs faster; a pause holding the clock at 0 is left alone.
        if (TimeFaster && GamePlayCtrl.Instance.RealPlayCtrlAble)
        {
            Time.timeScale = 1.5f;
        }
    }
}
