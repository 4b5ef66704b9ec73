/// <summary>
/// Third level of the lightning strike ability item: it shares its icon with the lower levels, and
/// GetAbility returns LightningStrikeLv3 from the player's AbilityPacakge.
/// </summary>
public class AILightningStrikeLv3 : AbilityItem
{
    public override string GetName()
    {
        return "ai_lightning_strike_lv3";
    }
    public override string GetDescribe()
    {
        return "itemdesc_ai_lightning_strike_lv3";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/LightningStrike";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv3;
    }
}
