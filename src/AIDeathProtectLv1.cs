/// <summary>
/// Ability item with fixed name, description and DeathProtect icon strings; GetAbility returns
/// DeathProtectLv1 from the player's AbilityPacakge, looked up through GamePlayCtrl.Instance on
/// every call.
/// </summary>
public class AIDeathProtectLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_death_protect_lv1";
    }
    public override string GetDescribe()
    {
        return "itemdesc_ai_death_protect_lv1";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/DeathProtect";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.DeathProtectLv1;
    }
}
