/// <summary>
/// Exposes the player's SkillCDLv1 ability, labelled with its Percent as a whole percentage cut to
/// an int, so 0.25 shows as "( 25%  )". RunUpgradedEffect adds (GetUpLevel() - 1) * 0.02 to the Lv1
/// Percent and twice that step to Lv2, so up level 4 adds 0.06 and 0.12. Upgrades cost 100 to 600.
/// </summary>
public class AISkillCDLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_skillcd_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_skillcd_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/SkillCD";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.SkillCDLv1;
    }

    public override string GetExplanation()
    {
        return "( " + (int)(GamePlayCtrl.Instance.Player.AbilityPacakge.SkillCDLv1.Percent * 100) + "%  )";
    }

    public override string GetUpLevelKey()
    {
        return "UP_SkillCD";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_skillcd";
    }

    public override void RunUpgradedEffect()
    {
        GamePlayCtrl.Instance.Player.AbilityPacakge.SkillCDLv1.Percent += (GetUpLevel() - 1) * 0.02f;
        GamePlayCtrl.Instance.Player.AbilityPacakge.SkillCDLv2.Percent += (GetUpLevel() - 1) * 0.04f;
    }

    public override int GetUpgradeStartPrice()
    {
        return 100;
    }
    public override int GetUpgradeEndPrice()
    {
        return 600;
    }
}
