/// <summary>
/// Describes the player's CenterLightLv1 ability as an item, returning fixed name and description
/// keys, an icon sprite path and the ability taken from the gameplay controller singleton. Its
/// level is capped at 1, and it supplies an upgrade key and an upgrade description key.
/// </summary>
public class AICenterLightLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_center_light_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_center_light_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/CenterLight";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.CenterLightLv1;
    }

    public override string GetUpLevelKey()
    {
        return "UP_CenterLight";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_center_light";
    }

    public override int GetMaxLevel()
    {
        return 1;
    }

}
