/*
 * Ties the god mode skill to a skill item with a small duration upgrade and its own pricing: the
 * unlock price comes from the no-upgrade rule, and upgrades run from 300 to 700.
 */
using UnityEngine;

public class SIGodMode : SkillItem
{
    public override string GetName()
    {
        return "sk_god_mode";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_god_mode";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/god_mode";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.GodMode;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_god_mode";
    }

    /// <summary>
    /// Adds 0.2 to Duration for each up level above one; level 3 adds 0.4.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.GodMode.Duration += (GetUpLevel() - 1) * 0.2f;
    }

    /// <summary>
    /// Replaces the inherited unlock price with GetNoUpgradeUnlockPrice.
    /// </summary>
    public override int GetUnlockPrice()
    {
        return GetNoUpgradeUnlockPrice();
    }

    public override int GetUpgradeStartPrice()
    {
        return 300;
    }

    public override int GetUpgradeEndPrice()
    {
        return 700;
    }
}
