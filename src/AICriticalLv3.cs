/// <summary>
/// Exposes the player's CriticalLv3 ability with its own name and description keys and the shared
/// Critical icon. It is labelled with its current critical percent, which
/// AICriticalLv1.RunUpgradedEffect raises at three times the Lv1 step.
/// </summary>
public class AICriticalLv3 : AbilityItem
{
    public override string GetName()
    {
        return "ai_critical_lv3";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_critical_lv3";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/Critical";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv3;
    }

    public override string GetExplanation()
    {
        return "( " + GamePlayCtrl.Instance.Player.AbilityPacakge.CriticalLv3.GetCriticalPercent() + "%  )";
    }
}
