/*
 * Ties the rotating machine gun skill to a skill item whose upgrade shortens its cooldown. Its
 * unlock price uses the no-upgrade rule, and its upgrade prices run from 300 to 900, the widest
 * range in this group.
 */
using UnityEngine;

public class SIRotateMachineGun : SkillItem
{
    public override string GetName()
    {
        return "sk_rotate_machine_gun";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_rotate_machine_gun";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/RotateMachineGun";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.RotateMachineGun;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_rotate_machine_gun";
    }

    /// <summary>
    /// Subtracts 2 from CDTimeSec for each up level above one; level 3 removes 4.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.RotateMachineGun.CDTimeSec -= (GetUpLevel() - 1) * 2;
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
        return 900;
    }
}
