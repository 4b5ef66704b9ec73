/// <summary>
/// Ability item with fixed name, description and icon strings; GetAbility reads CrazyMissZLv1 from
/// the current player's AbilityPacakge through GamePlayCtrl.Instance.
/// </summary>
public class AICrazyMissZLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_crazy_missz_lv1";
    }
    public override string GetDescribe()
    {
        return "itemdesc_crazy_missz_lv1";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/CrazyMissZ";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.CrazyMissZLv1;
    }
}
