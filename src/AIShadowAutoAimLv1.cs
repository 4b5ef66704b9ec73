/// <summary>
/// Exposes the player's ShadowAutoAimLv1 ability with fixed keys and an icon, under the
/// UP_ShadowAutoAim upgrade key. Its upgrade description key keeps the _lv1 suffix, unlike the
/// other items. The level is capped at 1, and the unlock price comes from GetNoUpgradeUnlockPrice.
/// </summary>
public class AIShadowAutoAimLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_shadow_auto_aim_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_shadow_auto_aim_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/ShadowAutoAim";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.ShadowAutoAimLv1;
    }

    public override string GetUpLevelKey()
    {
        return "UP_ShadowAutoAim";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_shadow_auto_aim_lv1";
    }

    public override int GetMaxLevel()
    {
        return 1;
    }

    public override int GetUnlockPrice()
    {
        return GetNoUpgradeUnlockPrice();
    }
}
