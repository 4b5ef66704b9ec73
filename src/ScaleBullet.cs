using DG.Tweening;
using UnityEngine;

// Token: 0x02000018 RID: 24
public class ScaleBullet : Bullet
{
	// Token: 0x06000088 RID: 136 RVA: 0x00002F07 File Offset: 0x00001107
	protected override void Awake()
	{
		base.Awake();
	}

	// Token: 0x06000089 RID: 137 RVA: 0x00002F0F File Offset: 0x0000110F
	public void StartScale()
	{
		// Activation comes before the reset so the reset runs on a live object.
		base.gameObject.SetActive(true);
		this.ReuseReset();
		base.transform.localScale = new Vector3(this.ScaleBegin, this.ScaleBegin, 1f);
		// The tween grows the bullet from ScaleBegin to ScaleEnd over Duration, then hides it
		// without returning it to the pool.
		base.transform.DOScale(new Vector3(this.ScaleEnd, this.ScaleEnd, 1f), this.Duration).OnComplete(new TweenCallback(this.HideSelf));
	}

	// Token: 0x0600008A RID: 138 RVA: 0x00002F4E File Offset: 0x0000114E
	public void HideSelf()
	{
		base.gameObject.SetActive(false);
	}

	// Token: 0x04000118 RID: 280
	public float ScaleBegin = 0.1f;

	// Token: 0x04000119 RID: 281
	public float ScaleEnd = 0.5f;

	// Token: 0x0400011A RID: 282
	public float Duration = 0.3f;
}
