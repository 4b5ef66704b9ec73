/// <summary>
/// Bullet subclass whose OnDead override only calls the base version.
/// </summary>
public class SpikedTrapBullet : Bullet
{
	public override void OnDead()
	{
		base.OnDead();
	}
}
