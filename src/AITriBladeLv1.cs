/// <summary>
/// Exposes the player's TriBladeLv1 ability with fixed name and description keys and the TriBlades
/// icon, without any upgrade or price overrides.
/// </summary>
public class AITriBladeLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_triblade_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_triblade_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/TriBlades";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.TriBladeLv1;
    }
}
