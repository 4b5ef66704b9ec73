using UnityEngine;

public class PoolItemTag : MonoBehaviour {
    public Transform ToRecycleParent;   // pool parent when item is in no use
    public bool ForceDestroy;

    public void RecycleMe() {
        // ForceDestroy takes priority over returning to the pool.
        if (ForceDestroy) {
            Destroy(gameObject);
            return;
        }

        // With no pool parent and no ForceDestroy, the object is left active where it is.
        if (ToRecycleParent != null) {
            gameObject.SetActive(false);
            transform.SetParent(ToRecycleParent);
        }
    }
}
