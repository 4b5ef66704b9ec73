using UnityEngine;

/// <summary>
/// A one-shot sprite effect (e.g. blood) handed out by GamePlayObjMgr. Its animator plays on
/// enable; Duration seconds after each enable it goes back to its pool.
/// </summary>
public class SimpleAnimFX : MonoBehaviour
{
    public float Duration = 1f;

    public void OnEnable()
    {
        Invoke("Recycle", Duration);
    }

    public void Recycle()
    {
        PoolItemTag tag = GetComponent<PoolItemTag>();
        if (tag != null)
        {
            tag.RecycleMe();
        }
    }
}
