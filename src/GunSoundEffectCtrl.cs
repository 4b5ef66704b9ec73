/*
 * Plays gun sounds: the first-shot sound when asked for and set, otherwise one of the other shot
 * sounds chosen at random or in turn. A random clip-change sound then follows after
 * ClipChangeSoundDelay seconds. The clip-change sound plays only on that second path.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class GunSoundEffectCtrl : MonoBehaviour {
    public AudioSource FirstShotSound;

    public AudioSource[] OtherShotSounds;
    public enum EFetchStyle {
        Random,
        Sequence,
    }
    public EFetchStyle ShotSoundPlayStyle = EFetchStyle.Random;

    private int _shotPlayIdx = 0;
    
    public AudioSource[] ClipChangeSounds;
    public float ClipChangeSoundDelay = 0.2f;

    public void PlayShotSound(bool isFirst = false) {
        // If isFirst is set but FirstShotSound is null, the call falls through to the other
        // sounds.
        if (isFirst && FirstShotSound != null) {
            FirstShotSound.Stop();
            FirstShotSound.Play();
        } else {
            if (OtherShotSounds != null && OtherShotSounds.Length > 0) {
                // play one sound
                int fetchIdx = 0;
                if (ShotSoundPlayStyle == EFetchStyle.Random) {
                    fetchIdx = RandomUtil.RandomIdx(OtherShotSounds.Length, false);
                } else if (ShotSoundPlayStyle == EFetchStyle.Sequence) {
                    fetchIdx = _shotPlayIdx;
                    _shotPlayIdx++;
                    if (_shotPlayIdx >= OtherShotSounds.Length) {
                        _shotPlayIdx = 0;
                    }
                }
                
                // Stop then Play restarts the chosen source, cutting off its previous shot.
                OtherShotSounds[fetchIdx].Stop();
                OtherShotSounds[fetchIdx].Play();

                // play clip sound
                if (ClipChangeSounds != null && ClipChangeSounds.Length > 0) {
                    fetchIdx = RandomUtil.RandomIdx(ClipChangeSounds.Length, false);
                    ClipChangeSounds[fetchIdx].Stop();
                    ClipChangeSounds[fetchIdx].PlayDelayed(ClipChangeSoundDelay);
                }
            }
        }
    }
}
