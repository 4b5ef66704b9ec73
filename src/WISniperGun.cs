/// <summary>
/// Provides fixed name, description and icon-path strings for one WeaponItem, and returns
/// GamePlayCtrl.Instance.Player.GunPackage.SniperGun, looked up on each GetGun call; RunEffect only
/// calls the base.
/// </summary>
public class WISniperGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_sniper_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_sniper_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/sniper_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.SniperGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
