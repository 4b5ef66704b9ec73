/*
 * Ties the laser cannon skill to a skill item whose upgrade raises the attack of the skill's gun.
 * Its unlock price uses the no-upgrade rule, and its upgrade prices run from 200 to 800.
 */
using UnityEngine;

public class SILaserCannon : SkillItem
{
	public override string GetName()
	{
		return "sk_laser_cannon";
	}

	public override string GetDescribe()
	{
		return "itemdesc_sk_laser_cannon";
	}

	public override string GetIconPath()
	{
		return "Sprites/UI/Icons/Skills/laser_cannon";
	}

	public override Skill GetSkill()
	{
		return GamePlayCtrl.Instance.Player.SkillPackage.LaserCannon;
	}

	public override string GetUpgradeDesc()
	{
		return "up_sk_laser_cannon";
	}

	/// <summary>
	/// Adds 20 to TheGun.Att for each up level above one; level 4 adds 60.
	/// </summary>
	public override void RunUpgradedEffect()
	{
		GamePlayCtrl.Instance.Player.SkillPackage.LaserCannon.TheGun.Att += (GetUpLevel() - 1) * 20;
	}

    public override int GetUnlockPrice()
    {
        return GetNoUpgradeUnlockPrice();
    }

    public override int GetUpgradeStartPrice()
    {
        return 200;
    }

    public override int GetUpgradeEndPrice()
    {
        return 800;
    }
}
