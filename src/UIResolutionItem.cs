/*
 * Represents one row of the resolution list. It shows the size and description, and applies its
 * resolution by list index when chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResolutionItem : MonoBehaviour {
	public Text TxtHighLight;

	public int ResolutionIdx;

	// Use this for initialization
	public void Init (int w,int h,string desc,int idx) {
		// For example, Init(1920, 1080, "16:9", 2) shows "1920x1080 16:9" and stores index 2.
		TxtHighLight.text = w + "x" + h + " " + desc;

		ResolutionIdx = idx;
	}

	public void UseThisResolution(){
		MonoSingleton<ResolutionCtrl>.Instance.SetResolutionByListIdx(ResolutionIdx);
	}
}
