/*
 * Moves this object to a random local y between MinY and MaxY, keeping x and z, on Awake if
 * DoOnAwake or on demand.
 */
using UnityEngine;

public class RandomLocalY : MonoBehaviour {
    public float MinY;
    public float MaxY;
    public bool DoOnAwake;

	protected void Awake () {
        if (DoOnAwake) {
            DoRandomY();
        }
	}

    public void DoRandomY() {
        float y = UnityEngine.Random.Range(MinY, MaxY);

        transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
    }
}
