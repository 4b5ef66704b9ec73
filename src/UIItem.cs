/*
 * Shows one Item as a selectable tab head. RefreshItem runs at Start, loads the icon from
 * Resources and sets the background and the icon and name tints by whether the item is a weapon,
 * skill or ability. An upgrade level like +N appears only for weapons. The lock display is always
 * hidden, the name shows only when NeedShowName is set, and UseItem runs the item's effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItem : UITabHead {

	public GameObject LockDisp;
	public Item theItem;
	public Image ImgIcon;
	
	public Image ImgBGGun;
	public Image ImgBGSkill;
	public Image ImgBGAbility;

	public bool NeedShowName = false;
	public Text NameText;
	public Text GunUpgradeLv;

	public void Start() {
		RefreshItem();
	}

	public void RefreshItem() {
		ImgIcon.sprite = Resources.Load<Sprite>(theItem.GetIconPath());

		// IsAssignableFrom also matches subclasses; an item of none of these three types keeps
		// whatever backgrounds and colours were already set.
		if (typeof(WeaponItem).IsAssignableFrom(theItem.GetType())) {
			ImgBGGun.gameObject.SetActive(true);
			ImgBGSkill.gameObject.SetActive(false);
			ImgBGAbility.gameObject.SetActive(false);
			GunUpgradeLv.gameObject.SetActive(true);

			WeaponItem weapon = (WeaponItem)theItem;

			// Level 0 shows an empty label, while level 3 shows "+3".
			if (weapon.GetUpgradeLv() > 0) {
				GunUpgradeLv.text = "+" + weapon.GetUpgradeLv();
			} else {
				GunUpgradeLv.text = "";
			}
			
			if (NameText != null) NameText.color = new Color(0.878f, 0.662f, 0.118f);
			ImgIcon.color = new Color(0.96f, 0.576f, 0.333f);

		}
		else if (typeof(SkillItem).IsAssignableFrom(theItem.GetType())) {
			ImgBGGun.gameObject.SetActive(false);
			ImgBGSkill.gameObject.SetActive(true);
			ImgBGAbility.gameObject.SetActive(false);
			GunUpgradeLv.gameObject.SetActive(false);

			if (NameText != null) NameText.color = new Color(0.118f, 0.870f, 0.878f);
			ImgIcon.color = new Color(0.321f, 0.780f, 0.96f);
		}
		else if (typeof(AbilityItem).IsAssignableFrom(theItem.GetType())) {
			ImgBGGun.gameObject.SetActive(false);
			ImgBGSkill.gameObject.SetActive(false);
			ImgBGAbility.gameObject.SetActive(true);
			GunUpgradeLv.gameObject.SetActive(false);

			if (NameText != null) NameText.color = new Color(0.888f, 0.118f, 0.878f);
			ImgIcon.color = new Color(0.855f, 0.498f, 0.784f);
		}
		

		RefreshLock();

		if (NeedShowName) {
			if (NameText!=null) {
				NameText.gameObject.SetActive(true);
				NameText.text = theItem.GetLocalizedName();
			}
		} else {
			if (NameText != null) {
				NameText.gameObject.SetActive(false);
			}
		}
		
	}

	/// <summary>
	/// Hides the lock display whenever one is assigned, without consulting the item's lock state.
	/// </summary>
	public void RefreshLock()
	{
		if (LockDisp != null)
		{
			LockDisp.gameObject.SetActive(false);
		}
		
	}

	/// <summary>
	/// This tab head has no effect on selection or on reselection.
	/// </summary>
	public override void RunTabEffect() {
	}
	public override void RunTabSelectAgainEffect() {
	}

	public void UseItem()
	{
		theItem.RunEffect();
	}
}
