/*
 * Ties the soul explosion skill to a skill item whose upgrade raises its base attack. Its unlock
 * price uses the no-upgrade rule, and its upgrade prices run from 100 to 600.
 */
using UnityEngine;

public class SISoulExplosion : SkillItem
{
    public override string GetName()
    {
        return "sk_soul_explosion";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_soul_explosion";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/SoulExplosion";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.SoulExplosion;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_soul_explosion";
    }

    /// <summary>
    /// Adds 30 to BaseAtt for each up level above one; level 3 adds 60.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.SoulExplosion.BaseAtt += (GetUpLevel() - 1) * 30;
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
        return 100;
    }

    public override int GetUpgradeEndPrice()
    {
        return 600;
    }
}
