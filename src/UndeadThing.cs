/*
 * Serves as a base bullet target that holds no HP of its own. It records each bullet's index, so a
 * bullet counts once until ResetMe clears the list, then calls OnHit and reports the hit back to
 * the bullet. Subclasses hook in through OnHit, ResetOtherThings, HideMe and the DoOther handlers.
 */
using System.Collections.Generic;
using UnityEngine;


public class UndeadThing : MonoBehaviour
{
	public void ResetMe()
	{
		this._beHitBulletIdxes.Clear();
		this.ResetOtherThings();
	}

	protected virtual void ResetOtherThings()
	{
	}

	public virtual void HideMe()
	{
		this._isRunning = false;
		base.gameObject.SetActive(false);
	}

	private void Awake()
	{
		if (this.TheWrap == null)
		{
			// Needs a parent transform when TheWrap is left unassigned.
			this.TheWrap = base.transform.parent.GetComponent<UndeadWrap>();
		}
	}

	private void Update()
	{
	}

	protected virtual void OnTriggerEnter2D(Collider2D collision)
	{
		Bullet bullet = collision.GetComponent<Bullet>();
		// Colliders without a Bullet, and dead or non-damaging bullets, go to
		// OnTriggerEnter2DDoOther. A bullet already recorded returns early and reaches neither
		// path.
		if (bullet != null && !bullet.HasDead() && bullet.CanDamage)
		{
			if (this._beHitBulletIdxes.Count > 0)
			{
				for (int i = 0; i < this._beHitBulletIdxes.Count; i++)
				{
					if (bullet.Idx == this._beHitBulletIdxes[i])
					{
						return;
					}
				}
			}
			this.OnHit(bullet);
			bullet.OnBeHit(base.gameObject, 1, 9999);
			return;
		}
		this.OnTriggerEnter2DDoOther(collision);
	}

	/// <summary>
	/// Sends an indirect hit through the normal enter path, so it follows the same once-per-bullet
	/// rule. It does nothing if the bullet has no Collider2D.
	/// </summary>
	public void OnBulletHitIndirectly(Bullet bullet)
	{
		Collider2D bulletCollider = bullet.GetComponent<Collider2D>();
		if (bulletCollider != null)
		{
			this.OnTriggerEnter2D(bulletCollider);
		}
	}

	protected virtual void OnTriggerStay2D(Collider2D collision)
	{
		Bullet bullet = collision.GetComponent<Bullet>();
		// Only bullets flagged NeedRefreshIdx can hit on stay; one that remains inside counts
		// again only if its current Idx is not yet recorded.
		if (bullet != null && bullet.NeedRefreshIdx && !bullet.HasDead() && bullet.CanDamage)
		{
			if (this._beHitBulletIdxes.Count > 0)
			{
				for (int i = 0; i < this._beHitBulletIdxes.Count; i++)
				{
					if (bullet.Idx == this._beHitBulletIdxes[i])
					{
						return;
					}
				}
			}
			this.OnHit(bullet);
			bullet.OnBeHit(base.gameObject, 1, 9999);
			return;
		}
		this.OnTriggerStay2DDoOther(collision);
	}

	/// <summary>
	/// Overrides should keep the base call, because that recording is what stops repeat hits.
	/// </summary>
	protected virtual void OnHit(Bullet bullet)
	{
		this._beHitBulletIdxes.Add(bullet.Idx);
	}

	protected virtual void OnTriggerEnter2DDoOther(Collider2D collision)
	{
	}

	protected virtual void OnTriggerStay2DDoOther(Collider2D collision)
	{
	}

	public UndeadWrap TheWrap;

	protected List<int> _beHitBulletIdxes = new List<int>();

	protected bool _isRunning = true;
}
