/*
 * Spawned child that walks until its local Y drops to StartFlyY, then switches once to Fly. The
 * switch plays "Fly", multiplies move speed by FlySpeedMulti and plays the optional hiss sound.
 * While walking, it plays the optional step sound at most once every StepSoundInterval seconds.
 */
using UnityEngine;

public class EnemyDemonVChild : Enemy
{
    public enum EAction { Walk, Fly}
    public EAction Action;

    public float StartFlyY = 1.8f;
    public float FlySpeedMulti = 7f;


    public string SoundStep = "";
    public string SoundFlyHiss = "";
    public float StepSoundInterval = 0.25f;

    protected float _nextPlayStepSoundTime;

    protected override void OtherInUpdate()
    {
        // The Action check makes the switch happen only once, and while flying neither branch does
        // anything.
        if (transform.localPosition.y <= StartFlyY && Action == EAction.Walk)
        {
            Action = EAction.Fly;

            SAnimator.PlayAnimByName("Fly");

            BodyMovement.SetMoveSpeedMulti(FlySpeedMulti);

            if (!string.IsNullOrEmpty(SoundFlyHiss))
            {
                MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(SoundFlyHiss, true);
            }
        }
        else
        {
            if (Action == EAction.Walk)
            {
                if (Time.time >= _nextPlayStepSoundTime)
                {
                    // At 3.0 s with an interval of 0.25, the next step sound is due at 3.25 s, and
                    // the timer advances even when SoundStep is empty.
                    _nextPlayStepSoundTime = Time.time + StepSoundInterval;

                    if (!string.IsNullOrEmpty(SoundStep))
                    {
                        MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(SoundStep, true);
                    }
                }
            }
        }
    }
}
