/*
 * Ties the self protection skill to a skill item whose upgrade raises its bullet's attack. It caps
 * the level at 3 and prices upgrades from 600 to 2400.
 */
using UnityEngine;

public class SISelfProtection : SkillItem
{
	public override string GetName()
	{
		return "sk_self_protection";
	}

	public override string GetDescribe()
	{
		return "itemdesc_sk_self_protection";
	}

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/SelfProtection";
    }

    public override Skill GetSkill()
	{
		return GamePlayCtrl.Instance.Player.SkillPackage.SelfProtect;
	}

	public override string GetUpgradeDesc()
	{
		return "up_sk_self_protection";
	}

	/// <summary>
	/// Adds 50 to TheBullet.Att for each up level above one; at the max level of 3 that is 100.
	/// </summary>
	public override void RunUpgradedEffect()
	{
		GamePlayCtrl.Instance.Player.SkillPackage.SelfProtect.TheBullet.Att += (GetUpLevel() - 1) * 50;
	}

    public override int GetMaxLevel()
    {
        return 3;
    }

    public override int GetUpgradeStartPrice()
    {
        return 600;
    }



    public override int GetUpgradeEndPrice()
    {
        return 2400;
    }
}
