/// <summary>
/// Ability item whose icon path points at SelfProtection, not SelfProtectUp; GetAbility returns
/// SelfProtectUpLv1 from the player's AbilityPacakge via GamePlayCtrl.Instance.
/// </summary>
public class AISelfProtectUpLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_self_protect_up_lv1";
    }
    public override string GetDescribe()
    {
        return "itemdesc_ai_self_protect_up_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/SelfProtection";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.SelfProtectUpLv1;
    }
}
