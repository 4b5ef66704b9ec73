// Token: 0x02000017 RID: 23
public class NFrameBullet : Bullet
{
	// Token: 0x06000085 RID: 133 RVA: 0x00002EC8 File Offset: 0x000010C8
	protected override void Awake()
	{
		base.Awake();
		// The frame budget is set once in Awake and is not restored on reuse.
		this._leftFrameCount = this.FrameCount;
	}

	// Token: 0x06000086 RID: 134 RVA: 0x00002EDC File Offset: 0x000010DC
	protected override void Update()
	{
		base.Update();
		this._leftFrameCount--;
		// With FrameCount 1 the bullet dies in its second Update, once the counter goes below
		// zero.
		if (this._leftFrameCount < 0)
		{
			this.OnDead();
		}
	}

	// Token: 0x04000114 RID: 276
	public int FrameCount = 1;

	// Token: 0x04000115 RID: 277
	protected int _leftFrameCount;
}
