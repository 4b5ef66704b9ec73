/*
 * Flame bullet that changes its polygon collider shape to match the animation frame and, on each
 * reuse, mirrors itself horizontally with a random choice.
 */
using UnityEngine;

public class FlameBullet : Bullet
{
	/// <summary>
	/// frame indexes FrameColliders, and _collider must be a PolygonCollider2D or the cast throws.
	/// </summary>
	public void UseColliderPointsAtFrame(int frame)
	{
		((PolygonCollider2D)this._collider).points = this.FrameColliders[frame].points;
	}

	public override void ReuseReset()
	{
		base.ReuseReset();
		float x = 1f;
		if (RandomUtil.RandomIdx(2, false) == 0)
		{
			x = -1f;
		}
		base.transform.localScale = new Vector3(x, 1f, 1f);
	}

	public PolygonCollider2D[] FrameColliders;
}
