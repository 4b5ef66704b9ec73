/// <summary>
/// Exposes the player's VisionLv1 ability with fixed keys and an icon, under the UP_Vision upgrade
/// key. The maximum level is 1, and no upgrade effect or prices are overridden here.
/// </summary>
public class AIVisionLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_vision_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_vision_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/Vision";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.VisionLv1;
    }


    public override string GetUpLevelKey()
    {
        return "UP_Vision";
    }

    public override string GetUpgradeDesc()
    {
        return "up_ai_vision";
    }

    public override int GetMaxLevel()
    {
        return 1;
    }
}
