/// <summary>
/// Item for the AttUp skill, read from the player's SkillPackage on the GamePlayCtrl singleton,
/// which costs the no-upgrade unlock price and shortens its cooldown on upgrade.
/// </summary>
public class SIAttUp : SkillItem
{
    public override string GetName()
    {
        return "sk_att_up";
    }

    public override string GetDescribe()
    {
        return "itemdesc_sk_att_up";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Skills/att_up";
    }

    public override Skill GetSkill()
    {
        return MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.AttUp;
    }

    public override string GetUpgradeDesc()
    {
        return "up_sk_att_up";
    }

    public override void RunUpgradedEffect()
    {
        // Two seconds per level past the first: level 3 gives (3 - 1) * 2 = 4 seconds off
        // CDTimeSec, and level 1 leaves it unchanged.
        MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.AttUp.CDTimeSec -= (this.GetUpLevel() - 1) * 2f;
    }

    public override int GetUnlockPrice()
    {
        // Unlock cost comes from GetNoUpgradeUnlockPrice.
        return this.GetNoUpgradeUnlockPrice();
    }
}
