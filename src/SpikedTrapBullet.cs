// Token: 0x0200001A RID: 26
public class SpikedTrapBullet : Bullet
{
	// Token: 0x0600008E RID: 142 RVA: 0x00002F91 File Offset: 0x00001191
	public override void OnDead()
	{
		// Death here is the base behaviour with nothing added.
		base.OnDead();
	}
}
