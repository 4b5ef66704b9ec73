/*
 * At Start, copies the light sector's local rotation turned a further 180 degrees on z, once.
 */
using UnityEngine;

public class BackStarter : MonoBehaviour {
	public void Start () {
        transform.localEulerAngles = MonoSingleton<GamePlayCtrl>.Instance.LightSector.transform.localEulerAngles + new Vector3(0, 0, 180.0f);
	}
}
