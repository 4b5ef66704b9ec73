/*
 * Binds a UI toggle to the saved fullscreen option. A change stores 1 or 0 and immediately
 * switches the window mode through Screen.fullScreen.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class ToggleFullScreen : MonoBehaviour {
	public Toggle UIToggle;
	static string saveKey = "option_fullscreen";

	// Use this for initialization
	void Start () {
		if (UIToggle == null) {
			UIToggle = GetComponent<Toggle> ();
		}
		if (UIToggle != null) {
			UIToggle.onValueChanged.AddListener (OnToggleChanged);
		}

		RefreshDisp ();
	}

	void OnEnable(){
		if (UIToggle != null) {
			RefreshDisp ();
		}
	}

	/// <summary>
	/// 刷新界面显示
	/// </summary>
	public void RefreshDisp(){
		// Only the toggle's display is updated here. The window mode itself changes only in
		// OnToggleChanged.
		if (IsFullScreen()) {
			UIToggle.isOn = true;	
		} else {
			UIToggle.isOn = false;	
		}
	}

	public void OnToggleChanged(bool isChecked){
		int saveValue = 0;
		if (isChecked) {
			saveValue = 1;
		}

		GameSave.SetInt (saveKey, saveValue);

		if (saveValue > 0) {
			Screen.fullScreen = true;
		} else {
			Screen.fullScreen = false;
		}

		RefreshDisp ();
	}

	public static bool IsFullScreen(){
		// The fallback of 1 means the option reads as fullscreen when nothing has been saved yet.
		if (GameSave.GetInt (saveKey, 1) > 0) {
			return true;
		}
		return false;
	}
}
