/// <summary>
/// Exposes the player's DefenseBallLv3 ability with its own name and description keys and the
/// shared DefenseBall icon, and defines no upgrade settings of its own.
/// </summary>
public class AIDefenseBallLv3 : AbilityItem
{
    public override string GetName()
    {
        return "ai_defense_ball_lv3";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_defense_ball_lv3";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/DefenseBall";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.DefenseBallLv3;
    }
}
