/*
 * Ties the web gun skill to a skill item: fixed text and icon strings, the player's live skill
 * object, and an upgrade that holds targets longer.
 */
using UnityEngine;

public class SIWebGun : SkillItem
{
    public override string GetName()
    {
        return "sk_web_gun";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_web_gun";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/web_gun";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.WebGun;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_web_gun";
    }

    /// <summary>
    /// Adds 0.4 to HoldDuration for each up level above one; level 3 adds 0.8.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.WebGun.HoldDuration += (GetUpLevel() - 1) * 0.4f;
    }
}
