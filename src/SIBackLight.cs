/// <summary>
/// Item for the BackLight skill, read from the player's SkillPackage on the GamePlayCtrl singleton;
/// upgrades make its light last longer, and it sets its own unlock price and upgrade price range.
/// </summary>
public class SIBackLight : SkillItem
{
    public override string GetName()
    {
        return "sk_back_light";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_back_light";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/BackLight";
    }

    public override Skill GetSkill()
    {
        return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.BackLight;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_back_light";
    }

    public override void RunUpgradedEffect()
    {
        // Adds one second to LightStayDuration per level past the first, so level 4 adds 3
        // seconds; += stacks on each call.
        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.BackLight.LightStayDuration += (this.GetUpLevel() - 1) * 1f;
    }

    public override int GetUnlockPrice()
    {
        return this.GetNoUpgradeUnlockPrice();
    }

    public override int GetUpgradeStartPrice()
    {
        // Upgrade pricing for this skill runs from 200 at the start to 600 at the end.
        return 200;
    }

    public override int GetUpgradeEndPrice()
    {
        return 600;
    }
}
