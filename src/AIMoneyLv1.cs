/// <summary>
/// Exposes the player's MoneyLv1 ability and labels it with its Addition as a whole percentage cut
/// to an int, so 0.25 shows as "( +25%  )". RunUpgradedEffect adds (GetUpLevel() - 1) * 0.05 to
/// MoneyLv1 and twice that to MoneyLv2, so up level 3 adds 0.1 and 0.2. Upgrades cost 400 to 1000.
/// </summary>
public class AIMoneyLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_money_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_money_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/Money";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.MoneyLv1;
    }

    public override string GetExplanation()
    {
        return "( +" + (int)(GamePlayCtrl.Instance.Player.AbilityPacakge.MoneyLv1.Addition * 100) + "%  )";
    }

    public override string GetUpLevelKey()
    {
        return "UP_Money";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_money";
    }

    public override int GetUpgradeStartPrice()
    {
        return 400;
    }
    public override int GetUpgradeEndPrice()
    {
        return 1000;
    }

    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.AbilityPacakge.MoneyLv1.Addition += (GetUpLevel() - 1) * 0.05f;
        GamePlayCtrl.Instance.Player.AbilityPacakge.MoneyLv2.Addition += (GetUpLevel() - 1) * 0.1f;
    }
}
