/// <summary>
/// Exposes the player's MoneyLv2 ability, labelled with its Addition times 100 cut to an int, such
/// as "( +50%  )" for 0.5. AIMoneyLv1's upgrade effect raises it at double the Lv1 step.
/// </summary>
public class AIMoneyLv2 : AbilityItem
{
    public override string GetName()
    {
        return "ai_money_lv2";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_money_lv2";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/Money";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.MoneyLv2;
    }

    public override string GetExplanation()
    {
        return "( +" + (int)(GamePlayCtrl.Instance.Player.AbilityPacakge.MoneyLv2.Addition * 100) + "%  )";
    }
}
