/*
 * Each frame, copies the ToFallow transform's world rotation onto this object.
 */
using UnityEngine;

public class RotateFallower : MonoBehaviour
{
    public Transform ToFallow;

    protected virtual void Update()
    {
        this.transform.rotation = ToFallow.rotation;
    }
}
