/*
 * Ties the electric fence skill to a skill item, with fixed text and icon strings and an upgrade
 * that shortens its cooldown.
 */
using UnityEngine;

public class SIElectricFence : SkillItem
{
	public override string GetName()
	{
		return "sk_electric_fence";
	}

	public override string GetDescribe()
	{
		return "itemdesc_sk_electric_fence";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Skills/ElectricFence";
	}

	public override Skill GetSkill()
	{
		return GamePlayCtrl.Instance.Player.SkillPackage.ElectricFence;
	}

	public override string GetUpgradeDesc()
	{
		return "up_sk_electric_fence";
	}

	/// <summary>
	/// Subtracts 2 from CDTimeSec for each up level above one; level 4 takes off 6.
	/// </summary>
	public override void RunUpgradedEffect()
	{
		GamePlayCtrl.Instance.Player.SkillPackage.ElectricFence.CDTimeSec -= (GetUpLevel() - 1) * 2;
	}
}
