/*
 * Each time the object is enabled, this schedules TryToRecycle after ToRecycleTimer seconds. It
 * looks up PoolItemTag lazily and does nothing if there is none.
 */
using UnityEngine;

/// <summary>
/// 池物件/計時回收
/// </summary>
public class PoolItemRecycleTimer : MonoBehaviour
{
    public float ToRecycleTimer = 1f;
    public PoolItemTag PITag;

    public void OnEnable()
    {
        Invoke("TryToRecycle", ToRecycleTimer);
    }

    public void TryToRecycle()
    {
        if (PITag == null)
            PITag = GetComponent<PoolItemTag>();

        if(PITag == null)
            return;

        PITag.RecycleMe();
    }
}
