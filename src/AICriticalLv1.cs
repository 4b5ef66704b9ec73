/// <summary>
/// Exposes the player's CriticalLv1 ability with fixed keys and an icon, and labels it with its
/// current critical percent, such as "( 5%  )". RunUpgradedEffect raises all three critical tiers
/// by (GetUpLevel() - 1) times 1, 2 and 3, so an up level of 3 adds 2, 4 and 6 points. Upgrade
/// prices run from 500 to 900.
/// </summary>
public class AICriticalLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_critical_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_critical_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/Critical";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv1;
    }

    public override string GetExplanation()
    {
        return "( " + GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv1.GetCriticalPercent() + "%  )";
    }

    public override string GetUpLevelKey()
    {
        return "UP_Critical";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_critical";
    }

    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv1.CriticalPercent += (GetUpLevel() - 1);
        GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv2.CriticalPercent += (GetUpLevel() - 1) * 2;
        GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv3.CriticalPercent += (GetUpLevel() - 1) * 3;
    }

    public override int GetUpgradeStartPrice()
    {
        return 500;
    }
    public override int GetUpgradeEndPrice()
    {
        return 900;
    }

}
