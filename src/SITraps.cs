/*
 * Ties the traps skill to a skill item whose upgrade lengthens the freeze it causes. It keeps the
 * inherited unlock price and prices upgrades from 100 to 600.
 */
using UnityEngine;

public class SITraps : SkillItem
{
    public override string GetName()
    {
        return "sk_traps";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_traps";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/Traps";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.Traps;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_traps";
    }

    /// <summary>
    /// Adds 0.3 to FrozeTime for each up level above one; level 3 adds 0.6.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.Traps.FrozeTime += (GetUpLevel() - 1) * 0.3f;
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
