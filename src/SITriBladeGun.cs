/*
 * Ties the tri-blade gun skill to a skill item whose upgrade adds shots per fire. It caps the
 * level at 3 and prices upgrades from 800 to 1200.
 */
using UnityEngine;

public class SITriBladeGun : SkillItem
{
    public override string GetName()
    {
        return "sk_tri_blade_gun";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_tri_blade_gun";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/TriBladeGun";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.TriBladeGun;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_tri_blade_gun";
    }

    /// <summary>
    /// Adds one to FireCount for each up level above one, so the max level of 3 adds 2.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.TriBladeGun.FireCount += (GetUpLevel() - 1);
    }

    public override int GetMaxLevel()
    {
        return 3;
    }

    public override int GetUpgradeStartPrice()
    {
        return 800;
    }

    public override int GetUpgradeEndPrice()
    {
        return 1200;
    }
}
