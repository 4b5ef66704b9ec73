/*
 * Ties the shock wave skill to a skill item whose upgrade raises the attack of its wave gun. It
 * keeps the inherited unlock price and prices upgrades from 100 to 600.
 */
using UnityEngine;

public class SIShockWave : SkillItem
{
    public override string GetName()
    {
        return "sk_shock_wave";
    }

    public override string GetDescribe()
    {
        return "itemdesc_shock_wave";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/shock_wave";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.ShockWave;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_shock_wave";
    }

    /// <summary>
    /// Adds 50 to ShockWaveGun.Att for each up level above one; level 3 adds 100.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.ShockWave.ShockWaveGun.Att += (GetUpLevel() - 1) * 50;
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
