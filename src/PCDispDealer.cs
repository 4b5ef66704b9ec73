/*
 * Forces the UI into its mobile layout by showing the mobile areas and hiding the PC, keyboard and
 * gamepad areas. This runs once at Start, and also every frame when DispOnUpdate is set.
 */
using UnityEngine;

public class PCDispDealer : MonoBehaviour {
	public GameObject[] PCAreaList;
	public GameObject[] MobileAreaList;
	public GameObject[] KeyboardCtrlAreaList;
	public GameObject[] GamepadCtrlAreaList;
	public GameObject[] SteamAreaList;
	public GameObject[] NoneSteamAreaList;
	public bool DispOnUpdate;
	public bool DispInStart = true;

	// Use this for initialization
	void Start () {
		if (DispInStart) {
			DetectAndDisp ();	
		}
	}

	/// <summary>
	/// With DispOnUpdate set, any other code that re-enables one of these areas is overridden on
	/// the next frame.
	/// </summary>
	protected void Update(){
		if (DispOnUpdate) {
			DetectAndDisp ();
		}
	}

	/// <summary>
	/// A null list is skipped. The visibility of every listed area is set unconditionally, whatever
	/// the platform.
	/// </summary>
	public void DetectAndDisp(){
		if (PCAreaList != null) {
			for (int i = 0; i < PCAreaList.Length; i++) {
				PCAreaList [i].SetActive (false);
			}
		}
		if (MobileAreaList != null) {
			for (int i = 0; i < MobileAreaList.Length; i++) {
				MobileAreaList [i].SetActive (true);
			}
		}
		if (KeyboardCtrlAreaList != null) {
			for (int i = 0; i < KeyboardCtrlAreaList.Length; i++) {
				KeyboardCtrlAreaList [i].SetActive (false);
			}
		}
		if (GamepadCtrlAreaList != null) {
			
			for (int i = 0; i < GamepadCtrlAreaList.Length; i++) {
				GamepadCtrlAreaList [i].SetActive (false);
			}
		}
	}
}
