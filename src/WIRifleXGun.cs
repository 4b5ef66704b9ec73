/// <summary>
/// Supplies fixed name, description and icon-path strings for one WeaponItem, and fetches
/// GamePlayCtrl.Instance.Player.GunPackage.RifleXGun on every GetGun call; RunEffect just defers to
/// the base.
/// </summary>
public class WIRifleXGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_rifle_x_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_rifle_x_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/rifle_x_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.RifleXGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
