/*
 * Tracks the alert level of the player's LED and plays the matching Simple2DAnimator clip only
 * when the state changes, so repeated calls do not restart the animation. Entering Alert also
 * plays the beep once.
 */
using UnityEngine;
using System;
using DG.Tweening;

[Serializable]
public class GuardPlayerLed {

    public SpriteRenderer LedSR;
    public Simple2DAnimator LedAnim;

    public enum EState{
        Normal,
        Warning,
        Alert,
    }

    public EState State = EState.Normal;

    /// <summary>
    /// Unlike RunNormal, this always replays the Normal clip, even when the state is already
    /// Normal.
    /// </summary>
    public void Reset(){
        State = EState.Normal;
        LedAnim.PlayAnimByName("Normal");
    }

    public void RunNormal(){
        if( State != EState.Normal ){
            Reset();
        }
    }

    public void RunWarning(){
        if( State != EState.Warning ){
            State = EState.Warning;
            LedAnim.PlayAnimByName("Warning");
        }
    }

    public void RunAlert(){
        if( State != EState.Alert ){
            State = EState.Alert;
            LedAnim.PlayAnimByName("Alert");
            MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("PlayerAlertBeep",false);
        }
    }

}
