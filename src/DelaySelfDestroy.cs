/*
 * Destroys its own GameObject Delay seconds after Start, using a delayed Invoke.
 */
using UnityEngine;

public class DelaySelfDestroy : MonoBehaviour
{
    public float Delay = 5f;
    private void Start()
    {
        Invoke("DestroySelf", Delay);    
    }

    public void DestroySelf()
    {
        Destroy(gameObject);    
    }
}
