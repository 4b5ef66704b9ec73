/*
 * Ties the sword slash skill to a skill item whose upgrade shortens its cooldown. Its unlock price
 * uses the no-upgrade rule, while upgrade prices and max level are inherited.
 */
using UnityEngine;

public class SISwordSlash : SkillItem
{
    public override string GetName()
    {
        return "sk_sword_slash";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_sword_slash";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/SwordSlash";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.SwordSlash;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_sword_slash";
    }

    /// <summary>
    /// Subtracts 1 from CDTimeSec for each up level above one; level 3 removes 2.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.SwordSlash.CDTimeSec -= (GetUpLevel() - 1) * 1;
    }

    public override int GetUnlockPrice()
    {
        return GetNoUpgradeUnlockPrice();
    }
}
