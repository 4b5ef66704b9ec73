/// <summary>
/// Ability item with constant name, description and LaserSight icon strings; GetAbility returns
/// LaserSightLv1 from the current player's AbilityPacakge via GamePlayCtrl.Instance.
/// </summary>
public class AILaserSightLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_lasersight_lv1";
    }
    public override string GetDescribe()
    {
        return "itemdesc_ai_lasersight_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/LaserSight";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.LaserSightLv1;
    }
}
