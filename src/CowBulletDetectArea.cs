/*
 * Tells its EnemyCow owner whenever a collider carrying a Bullet component enters this trigger
 * area.
 */
using UnityEngine;

public class CowBulletDetectArea : BulletDetectArea
{
	protected void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.GetComponent<Bullet>() != null)
		{
			this.Owner.OnBulletInDetectArea();
		}
	}

	public EnemyCow Owner;
}
