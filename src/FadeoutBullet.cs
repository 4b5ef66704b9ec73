using UnityEngine;
using UnityEngine.Events;

// Token: 0x02000011 RID: 17
public class FadeoutBullet : Bullet
{
	// Token: 0x06000070 RID: 112 RVA: 0x00002BC0 File Offset: 0x00000DC0
	protected override void Awake()
	{
		base.Awake();
		if (this.SSR == null)
		{
			this.SSR = base.GetComponent<SpriteSliceRunner>();
		}
		if (this.SSR != null)
		{
			// When the sprite slice run finishes, this replaces any handler set before and kills
			// the bullet.
			this.SSR.OnRunFinish = new UnityAction(this.OnDead);
		}
	}

	// Token: 0x040000F2 RID: 242
	public SpriteSliceRunner SSR;
}
