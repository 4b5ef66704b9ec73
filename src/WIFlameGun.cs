/// <summary>
/// Supplies fixed name, description and icon-path strings for one WeaponItem, and on each call
/// reads GamePlayCtrl.Instance.Player.GunPackage.FlameGun as its gun; RunEffect only runs the base
/// effect.
/// </summary>
public class WIFlameGun : WeaponItem
{
    public override string GetName()
    {
        return "wp_flame_gun";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_flame_gun";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/flame_gun";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.FlameGun;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
