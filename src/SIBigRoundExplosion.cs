/// <summary>
/// Item for the BigRoundExplosion skill, read from the player's SkillPackage on the GamePlayCtrl
/// singleton; upgrades raise the attack of the skill's gun, and it sets its own unlock price and
/// upgrade price range.
/// </summary>
public class SIBigRoundExplosion : SkillItem
{
    public override string GetName()
    {
        return "sk_big_round_explosion";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_big_round_explosion";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/BigRoundExplosion";
    }

    public override Skill GetSkill()
    {
        return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.BigRoundExplosion;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_big_round_explosion";
    }

    public override void RunUpgradedEffect()
    {
        // Adds 20 to TheGun's Att per level past the first, so level 4 adds 60 and level 1 adds
        // nothing; += stacks on each call.
        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.BigRoundExplosion.TheGun.Att += (this.GetUpLevel() - 1) * 20;
    }

    public override int GetUnlockPrice()
    {
        return this.GetNoUpgradeUnlockPrice();
    }

    public override int GetUpgradeStartPrice()
    {
        // Upgrade pricing for this skill runs from 200 at the start to 800 at the end.
        return 200;
    }

    public override int GetUpgradeEndPrice()
    {
        return 800;
    }
}
