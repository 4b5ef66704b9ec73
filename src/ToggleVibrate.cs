/*
 * Binds a UI toggle to the saved vibration option. Changes are only written to the save; other
 * code reads the setting through IsUsingVibrate.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class ToggleVibrate : MonoBehaviour {
	public Toggle UIToggle;
	static string saveKey = "option_vibrate";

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

	/// <summary>
	/// Skipped on the first enable if Start has not yet resolved the toggle.
	/// </summary>
	void OnEnable(){
		if (UIToggle != null) {
			RefreshDisp ();
		}
	}

	/// <summary>
	/// 刷新界面显示
	/// </summary>
	public void RefreshDisp(){
		if (IsUsingVibrate()) {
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

		RefreshDisp ();
	}

	public static bool IsUsingVibrate(){
		// The fallback of 1 makes vibration on by default until the player turns it off.
		if (GameSave.GetInt (saveKey, 1) > 0) {
			return true;
		}
		return false;
	}
}
