using UnityEngine;

// Token: 0x02000008 RID: 8
public class CowBulletDetectArea : BulletDetectArea
{
	// Token: 0x06000045 RID: 69 RVA: 0x00002971 File Offset: 0x00000B71
	protected void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.GetComponent<Bullet>() != null)
		{
			// Any object carrying a Bullet component counts, whoever fired it.
			this.Owner.OnBulletInDetectArea();
		}
	}

	// Token: 0x040000B6 RID: 182
	public EnemyCow Owner;
}
