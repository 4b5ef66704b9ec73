/*
 * Binds a UI toggle to the saved dynamic joystick option. A change stores 1 or 0, has the gameplay
 * panel re-evaluate its joysticks, and then re-syncs the toggle from the save.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class ToggleDynamicJoystick : MonoBehaviour {
	public Toggle UIToggle;
	static string saveKey = "option_dynamic_joystick";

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
	/// Skipped on the first enable if Start has not yet found the toggle.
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
		if (IsUsingDynamicJoystick()) {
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

		// The option is saved first, so the panel sees the new setting when it rechecks.
		MonoSingleton<UICanvas>.Instance.PanelGamePlay.CheckAndShowDynamicJoysticks ();

		RefreshDisp ();
	}

	/// <summary>
	/// Defaults to off: with no saved value the fallback is 0.
	/// </summary>
	public static bool IsUsingDynamicJoystick(){
		if (GameSave.GetInt (saveKey, 0) > 0) {
			return true;
		}
		return false;
	}
}
