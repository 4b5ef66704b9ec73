/*
 * Plays a particle system, then stops it and returns it to its pool if tagged.
 */
using UnityEngine;

public class SimpleParticleItem : MonoBehaviour {
    public ParticleSystem PS;
    public float AddtionDelay;


    public void Awake() {
        if (PS == null) {
            PS = GetComponent<ParticleSystem>();
        }
    }

    public void PlayParticle() {
        PS.Play();

        // With a duration of 2 and AddtionDelay 0.5, Recycle runs 2.6 seconds later.
        Invoke("Recycle", PS.main.duration + AddtionDelay + 0.1f);
    }

    public void Recycle() {
        PS.Stop();

        var tag = GetComponent<PoolItemTag>();
        if (tag != null) {
            tag.RecycleMe();
        }
    }
}
