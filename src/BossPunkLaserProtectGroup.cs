/*
 * Each time the object is enabled, it picks a random signed speed and a random starting z angle,
 * so that separate activations differ.
 */
using UnityEngine;

public class BossPunkLaserProtectGroup : MonoBehaviour
{
    public Rotater RT;
    public float RotateSpeedMin = 0.1f;
    public float RotateSpeedMax = 2f;
    public float StartRotateMin;
    public float StartRotateMax = 90f;

    public void OnEnable()
    {
        var dir = 1f;
        if (RandomUtil.RandomBool())
        {
            dir = -1f;
        }
        // With the defaults, the float range 0.1 to 2 might give 1.5, and a true coin flip turns
        // it into -1.5.
        RT.Speed = UnityEngine.Random.Range(RotateSpeedMin, RotateSpeedMax) * dir;
        transform.localEulerAngles = new Vector3(0f, 0f, UnityEngine.Random.Range(StartRotateMin, StartRotateMax));
    }
}
