/*
 * Plays one of several configured sounds, chosen at random or in turn. Either the shared source is
 * restarted, or, with useClone, a pooled copy is played so several can overlap. Each copy carries
 * an AutoDelayRecyle that returns it to its pool once its clip ends. Awake must run before
 * cloning, since it creates the parent that copies are fetched under.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class CommSoundFXCtrl : MonoBehaviour {
    public AudioSource[] Sounds;
    public enum EFetchStyle {
        Random,
        Sequence,
    }

    public EFetchStyle ShotSoundPlayStyle;

    private int _shotPlayIdx = 0;

    protected GamePlayObjPool[] Pools;

    protected Transform CloneRuntimeParent;

    protected void Awake() {
        GameObject runtimeParentObj = new GameObject("CloneRuntimeParent");
        runtimeParentObj.transform.SetParent(transform);
        CloneRuntimeParent = runtimeParentObj.transform;
    }

    public void PlaySound(bool useClone = false)
    {
        // play one sound
        int fetchIdx = 0;
        if (ShotSoundPlayStyle == EFetchStyle.Random) {
            fetchIdx = RandomUtil.RandomIdx(Sounds.Length, false);
        } else if (ShotSoundPlayStyle == EFetchStyle.Sequence) {
            // Sequence walks the array and wraps: with 3 sounds the picks are 0, 1, 2, 0.
            fetchIdx = _shotPlayIdx;
            _shotPlayIdx++;
            if (_shotPlayIdx >= Sounds.Length) {
                _shotPlayIdx = 0;
            }
        }

        if (useClone) {
            InitPools();

            Transform target = Pools[fetchIdx].Fetch(CloneRuntimeParent);
            if (target == null) {
                Debug.LogError("fetched a null");
                return;
            }
            AudioSource runtimeSourceAudio = target.GetComponent<AudioSource>();
            var autoDelay = target.GetComponent<AutoDelayRecyle>();
            if (autoDelay == null) {
                // The delay is set only when the component is first added, so a reused copy keeps
                // its earlier clip length.
                target.gameObject.AddComponent(typeof(AutoDelayRecyle));
                autoDelay = target.GetComponent<AutoDelayRecyle>();
                autoDelay.DelayTime = runtimeSourceAudio.clip.length;
            }

            runtimeSourceAudio.Play();
            autoDelay.StartDelayRecycle();
        } else {
            // Stopping first restarts the clip from its beginning instead of leaving it playing.
            Sounds[fetchIdx].Stop();
            Sounds[fetchIdx].Play();
        }
    }

    protected void InitPools() {
        // Pools are built once, one per sound at the same index, each cloning that sound's object.
        if (Pools == null || Pools.Length == 0) {
            Pools = new GamePlayObjPool[Sounds.Length];

            for (int i = 0; i < Sounds.Length; i++) {
                var objPool = new GameObject("Pool" + i);
                objPool.transform.SetParent(this.transform);
                objPool.AddComponent(typeof(GamePlayObjPool));
                GamePlayObjPool pool = objPool.GetComponent<GamePlayObjPool>();

                pool.Template = Sounds[i].gameObject;

                Pools[i] = pool;
            }
        }
    }

}
