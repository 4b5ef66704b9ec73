/// <summary>
/// Gives one WeaponItem fixed name, description and icon-path strings, and fetches
/// GamePlayCtrl.Instance.Player.GunPackage.TriCrossbow whenever GetGun is called; RunEffect adds
/// nothing to the base effect.
/// </summary>
public class WITriCrossbow : WeaponItem
{
    public override string GetName()
    {
        return "wp_tri_crossbow";
    }
    public override string GetDescribe()
    {
        return "itemdesc_wp_tri_crossbow";
    }
    public override string GetIconPath()
    {
        return "Sprites/UI/Icons/Guns/tri_crossbow";
    }

    public override Gun GetGun()
    {
        return GamePlayCtrl.Instance.Player.GunPackage.TriCrossbow;
    }
    public override void RunEffect()
    {
        base.RunEffect();
    }
}
