/// <summary>
/// Exposes the player's SkillCDLv2 ability, labelled with its Percent times 100 cut to an int.
/// AISkillCDLv1's upgrade effect raises that Percent by 0.04 for each up level above 1.
/// </summary>
public class AISkillCDLv2 : AbilityItem
{
    public override string GetName()
    {
        return "ai_skillcd_lv2";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_skillcd_lv2";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/SkillCD";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.SkillCDLv2;
    }

    public override string GetExplanation()
    {
        return "( " + (int)(GamePlayCtrl.Instance.Player.AbilityPacakge.SkillCDLv2.Percent * 100) + "%  )";
    }
}
