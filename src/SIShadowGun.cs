/*
 * Ties the shadow gun skill to a skill item: fixed text and icon strings, the player's live skill
 * object, and an upgrade that lengthens it.
 */
using UnityEngine;

public class SIShadowGun : SkillItem
{
    public override string GetName()
    {
        return "sk_shadow_gun";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_shadow_gun";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/ShadowGun";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.ShadowGun;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_shadow_gun";
    }

    /// <summary>
    /// Adds 0.5 to Duration for each up level above one; level 3 adds 1.0.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.ShadowGun.Duration += (GetUpLevel() - 1) * 0.5f;
    }
}
