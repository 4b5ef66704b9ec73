/// <summary>
/// First level of the lightning strike ability item: constant name, description and icon strings,
/// and GetAbility returns LightningStrikeLv1 from the player's AbilityPacakge.
/// </summary>
public class AILightningStrikeLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_lightning_strike_lv1";
    }
    public override string GetDescribe()
    {
        return "itemdesc_ai_lightning_strike_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/LightningStrike";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.LightningStrikeLv1;
    }
}
