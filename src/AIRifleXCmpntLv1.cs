/// <summary>
/// Ability item with constant name, description and RifleXCmpnt icon strings; GetAbility returns
/// RifleXCmpntLv1 from the current player's AbilityPacakge via GamePlayCtrl.Instance.
/// </summary>
public class AIRifleXCmpntLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_riflex_cmpnt_lv1";
    }
    public override string GetDescribe()
    {
        return "itemdesc_ai_riflex_cmpnt_lv1";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/RifleXCmpnt";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.RifleXCmpntLv1;
    }
}
