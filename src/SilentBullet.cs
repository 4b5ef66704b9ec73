/// <summary>
/// Bullet subclass that adds nothing and behaves like the base Bullet.
/// </summary>
public class SilentBullet : Bullet
{
}
