/*
 * Ties the spiked traps skill to a skill item whose upgrade raises trap attack. Its unlock price
 * uses the no-upgrade rule, while upgrade prices and max level are inherited.
 */
using UnityEngine;

public class SISpikedTraps : SkillItem
{
    public override string GetName()
    {
        return "sk_spiked_traps";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_spiked_traps";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/SpikedTraps";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.SpikedTraps;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_spiked_traps";
    }

    /// <summary>
    /// Adds 20 to Att for each up level above one; level 3 adds 40.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.SpikedTraps.Att += (GetUpLevel() - 1) * 20;
    }

    public override int GetUnlockPrice()
    {
        return GetNoUpgradeUnlockPrice();
    }
}
