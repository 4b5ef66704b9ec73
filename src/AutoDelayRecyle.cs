/*
 * Returns this object to its pool DelayTime seconds after StartDelayRecycle, which needs a
 * PoolItemTag on the same object.
 */
using UnityEngine;

public class AutoDelayRecyle : MonoBehaviour {
    public float DelayTime = 1.0f;

	
    public void StartDelayRecycle() {
        Invoke("RecycleNow", DelayTime);
	}

    public void RecycleNow() {
        var item = GetComponent<PoolItemTag>();
        if (item == null) {
            Debug.LogError("can not auto delay recycle");
            return;
        }
        
        item.RecycleMe();
    }
}
