/// <summary>
/// Exposes the player's MilkLv1 ability with fixed name, description and icon values, and overrides
/// nothing about upgrades or pricing.
/// </summary>
public class AIMilkLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_milk_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_milk_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/Milk";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.MilkLv1;
    }
}
