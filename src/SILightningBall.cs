/*
 * Ties the lightning ball skill to a skill item whose upgrade shortens its cooldown. It keeps the
 * inherited unlock price and sets upgrade prices from 100 to 600.
 */
using UnityEngine;

public class SILightningBall : SkillItem
{
    public override string GetName()
    {
        return "sk_lightning_ball";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_lightning_ball";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/LightningBall";
    }

    public override Skill GetSkill()
    {
        return GamePlayCtrl.Instance.Player.SkillPackage.LightningBall;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_lightning_ball";
    }

    /// <summary>
    /// Subtracts 2 from CDTimeSec for each up level above one; level 3 removes 4, and level 1
    /// leaves it unchanged.
    /// </summary>
    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.LightningBall.CDTimeSec -= (GetUpLevel() - 1) * 2;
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
