/*
 * Per-mission settings: a title, an award count, and names for the gun, skill and ability slots.
 */
using UnityEngine;

public class MissionConfig : MonoBehaviour {

	public string Title = "";

	public int Award;

	public string GunSlot0 = "WIRifleGun";
	public string GunSlot1 = "";

	public string SkillSlot0 = "";
	public string SkillSlot1 = "";

	public string Ability = "";

}
