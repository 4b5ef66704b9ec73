/// <summary>
/// Exposes the player's FlareShockLv1 ability with fixed keys and an icon. Its upgrade effect
/// leaves the ability itself alone and instead adds (GetUpLevel() - 1) * 0.3 to ResumeSec on the
/// FlashLight skill's bullet force, which is 0.6 at up level 3. The unlock price comes from
/// GetNoUpgradeUnlockPrice, and upgrades cost 100 to 600.
/// </summary>
public class AIFlareShockLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_flare_shock_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_flare_shock_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/FlareShock";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.FlareShockLv1;
    }

    public override string GetUpLevelKey()
    {
        return "UP_FlareShock";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_flare_shock";
    }

    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.SkillPackage.FlashLight.TheBullet.BForce.ResumeSec += (GetUpLevel() - 1) * 0.3f;
    }

    public override int GetUnlockPrice()
    {
        return GetNoUpgradeUnlockPrice();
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
