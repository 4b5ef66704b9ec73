/*
 * Ties the flash light skill to a skill item: fixed text and icon strings, the player's live skill
 * object, and an upgrade that keeps its light longer.
 */
using UnityEngine;

public class SIFlashLight : SkillItem
{
    public override string GetName()
    {
        return "sk_flash_light";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_flash_light";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/flare";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.FlashLight;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_flash_light";
    }

    /// <summary>
    /// Adds 0.5 to LightStayDuration for each up level above one; level 2 adds 0.5.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.FlashLight.LightStayDuration += (GetUpLevel() - 1) * 0.5f;
    }
}
