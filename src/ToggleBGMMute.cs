/*
 * Binds a UI toggle to the saved background music mute option. A change stores 1 or 0, asks the
 * BGM controller to recheck its mute state, and then re-syncs the toggle from the saved value.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class ToggleBGMMute : MonoBehaviour {
	public Toggle UIToggle;
	static string saveKey = "option_bgm_mute";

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
	/// On the first enable this runs before Start has looked up the toggle, so it is skipped while
	/// UIToggle is still null.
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
		if (IsBGMMute()) {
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

		MonoSingleton<GameBGMCtrl>.Instance.CheckMuteCurrent ();

		RefreshDisp ();
	}

	/// <summary>
	/// Any stored value above zero counts as muted. With nothing saved, the default of 0 means
	/// music plays.
	/// </summary>
	public static bool IsBGMMute(){
		if (GameSave.GetInt (saveKey, 0) > 0) {
			return true;
		}
		return false;
	}
}
