/*
 * Ties the land mine circle skill to a skill item whose upgrade shortens its cooldown. Its unlock
 * price uses the no-upgrade rule, and its upgrade prices run from 300 to 700.
 */
using UnityEngine;

public class SILandMineCircle : SkillItem
{
    public override string GetName()
    {
        return "sk_land_mine_circle";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_land_mine_circle";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/LandMineCircle";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.LandMineCircle;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_land_mine_circle";
    }

    /// <summary>
    /// Subtracts 4 from CDTimeSec for each up level above one, which is the largest cooldown cut
    /// among these items; level 3 removes 8.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.LandMineCircle.CDTimeSec -= (GetUpLevel() - 1) * 4;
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
