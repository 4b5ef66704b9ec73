/*
 * In Awake, uses the Rotater on this object if none is assigned and sets its Speed to a random
 * value between RTSpeedMin and RTSpeedMax.
 */
using UnityEngine;

public class RotaterSpeedRandom : MonoBehaviour
{
    public Rotater RT;

    public float RTSpeedMin=-1f;
    public float RTSpeedMax = 1f;

    public void Awake()
    {
        if (RT == null)
        {
            RT = GetComponent<Rotater>();
        }

        if (RT != null)
        {
            RT.Speed = Random.Range(RTSpeedMin, RTSpeedMax);
        }
    }
}
