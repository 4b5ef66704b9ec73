/// <summary>
/// Exposes the player's GunFireLv1 ability with fixed name, description and icon values, and
/// overrides nothing about upgrades or pricing.
/// </summary>
public class AIGunFireLv1 : AbilityItem
{
    public override string GetName()
    {
        return "ai_gunfire_lv1";
    }

    public override string GetDescribe()
    {
        return "itemdesc_ai_gunfire_lv1";
    }

    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Abilities/GunFire";
    }

    public override Ability GetAbility()
    {
        return GamePlayCtrl.Instance.Player.AbilityPacakge.GunFireLv1;
    }
}
