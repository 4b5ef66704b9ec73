/*
 * Each enable adds a random spin of up to 360 degrees to the entry and sets the exit to the
 * entry's angle turned 100 to 180 degrees either way.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class Portal : MonoBehaviour
{
    public PortalEntry Entry;
    public PortalExit Exit;

    public void OnEnable()
    {
        float randomZ = Random.Range(0f, 360f);
        Entry.Wrap.Rotate(new Vector3(0, 0, randomZ));
        float exitTurn = Random.Range(100, 180f);
        Exit.Wrap.localRotation = Entry.Wrap.localRotation;
        if (RandomUtil.RandomBool())
        {
            Exit.Wrap.Rotate(new Vector3(0, 0, exitTurn));
        }
        else
        {
            Exit.Wrap.Rotate(new Vector3(0, 0, -exitTurn));
        }
    }
}
