/*
 * Shows the localized name and explained description of the item tab head that is selected, and
 * starts with all three texts blank.
 */
using UnityEngine;

public class UIItemChooseTabCtrl : UITabCtrl {

	public UnityEngine.UI.Text TxtItemTitle;
	public UnityEngine.UI.Text TxtUnlockInfo;
	public UnityEngine.UI.Text TxtDescribe;
	public UnityEngine.UI.Button BtnConfirm;

	protected override void Start() {
		CleanDesc();
	}

	public void CleanDesc() {
		TxtItemTitle.text = "";
		TxtDescribe.text = "";
		TxtUnlockInfo.text = "";
	}
	public void DispItemInfo(UIItem item) {
		TxtItemTitle.text = item.theItem.GetLocalizedName();
		TxtDescribe.text = item.theItem.GetLocalizedDescribeWithExplanation();
		TxtUnlockInfo.text = "";
	}

	/// <summary>
	/// Casts directly, so every head selected under this control must be a UIItem.
	/// </summary>
	public override void OnHeadSelectedDo(UITabHead tabHead) {
		DispItemInfo((UIItem)tabHead);
	}
}
