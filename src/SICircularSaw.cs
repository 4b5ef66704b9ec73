/*
 * Ties the circular saw skill to a skill item: fixed text and icon strings, the player's live
 * skill object, and an upgrade that lengthens it.
 */
using UnityEngine;

public class SICircularSaw : SkillItem
{
    public override string GetName()
    {
        return "sk_circular_saw";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_circular_saw";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/circular_saw";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.CircularSaw;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_circular_saw";
    }

    /// <summary>
    /// Adds 0.5 to Duration for each up level above one; level 1 adds nothing and level 3 adds 1.0.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.CircularSaw.Duration += (GetUpLevel() - 1) * 0.5f;
    }
}
