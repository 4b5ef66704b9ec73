/*
 * Ties the fast shooting skill to a skill item: fixed text and icon strings, the player's live
 * skill object, and an upgrade that lengthens it.
 */
using UnityEngine;

public class SIFastShooting : SkillItem
{
    public override string GetName()
    {
        return "sk_fast_shooting";
    }

    public override string GetDescribe()
    {
        return "itemdesc_fast_shooting";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/fast_shooting";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.FastShooting;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_fast_shooting";
    }

    /// <summary>
    /// Adds 0.5 to Duration for each up level above one; level 1 adds nothing and level 3 adds 1.0.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.FastShooting.Duration += (GetUpLevel() - 1) * 0.5f;
    }
}
