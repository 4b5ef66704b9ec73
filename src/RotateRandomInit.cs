/*
 * On Start, adds a random Z rotation between MinRotateZ and MaxRotateZ to the object's current
 * rotation.
 */
using UnityEngine;


public class RotateRandomInit : MonoBehaviour {

    public float MinRotateZ=0;
    public float MaxRotateZ = 360;

    public void Start()
    {
        this.transform.Rotate(new Vector3(0, 0, Random.Range(MinRotateZ, MaxRotateZ)));
    }
}
