/// <summary>
/// Exposes the player's MaxHPLv2 ability with its own name and description keys and the shared
/// MaxHP icon, with no upgrade overrides.
/// </summary>
public class AIMaxHPLv2 : AbilityItem
{
    public override string GetName()
    {
        return "ai_maxhp_lv2";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_maxhp_lv2";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/MaxHP";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.MaxHPLv2;
    }
}
