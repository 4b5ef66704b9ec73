using UnityEngine;

// Token: 0x02000012 RID: 18
public class FlameBullet : Bullet
{
	// Token: 0x06000072 RID: 114 RVA: 0x00002C00 File Offset: 0x00000E00
	public void UseColliderPointsAtFrame(int frame)
	{
		((PolygonCollider2D)this._collider).points = this.FrameColliders[frame].points;
	}

	// Token: 0x06000073 RID: 115 RVA: 0x00002C20 File Offset: 0x00000E20
	public override void ReuseReset()
	{
		base.ReuseReset();
		// Each reuse faces left or right at random with equal odds by mirroring the X scale.
		float x = 1f;
		if (RandomUtil.RandomIdx(2, false) == 0)
		{
			x = -1f;
		}
		base.transform.localScale = new Vector3(x, 1f, 1f);
	}

	// Token: 0x040000F4 RID: 244
	public PolygonCollider2D[] FrameColliders;
}
