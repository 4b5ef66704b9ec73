/// <summary>
/// Gives one WeaponItem fixed name, description and icon-path strings, and returns
/// GamePlayCtrl.Instance.Player.GunPackage.MoonMechete, read on each GetGun call; RunEffect adds
/// nothing beyond the base.
/// </summary>
public class WIMoonMachete : WeaponItem
{
    public override string GetName()
    {
        return "wp_moon_machete";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_moon_machete";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/moon_machete";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.MoonMechete;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
