/*
 * Serves as the base for skill items; using one places it into a free slot of the player's skill
 * package.
 */
using UnityEngine;

public class SkillItem : UpgradeAbleItem
{
	public virtual Skill GetSkill()
	{
		return null;
	}

	public override void RunEffect()
	{
		// A missing skill is only logged, and the method goes on to the slot step.
		if (GetSkill() == null)
		{
			Debug.LogError("can not find skill item to use");
		}
		int slot = GamePlayCtrl.Instance.Player.SkillPackage.GetFreeSlotIdx();
		// A slot of -1 means no free slot, so nothing is placed, but CheckAndSetNotNewUnlocked
		// still runs.
		if (slot > -1)
		{
			GamePlayCtrl.Instance.Player.SkillPackage.UseSkillItem(slot, this);
		}
		CheckAndSetNotNewUnlocked();
	}
}
