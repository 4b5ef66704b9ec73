/// <summary>
/// Exposes the player's VisionLv2 ability with its own name and description keys and the shared
/// Vision icon, with no upgrade overrides.
/// </summary>
public class AIVisionLv2 : AbilityItem
{
    public override string GetName()
    {
        return "ai_vision_lv2";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_vision_lv2";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/Vision";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.VisionLv2;
    }
}
