/*
 * Turns a child collider into a hit zone of its Owner enemy. Each new bullet hit plays the part's
 * own hit feedback, optionally wears down the part's own HP, and forwards the damage to the owner
 * scaled by DamagePercent. The part keeps its own list of bullet Idx values to block repeat hits
 * and asks the owner not to record the bullet, so the owner's own collider still treats that
 * bullet as new. OnPartDead and OnHitOtherThings are hooks for subclasses.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class EnemyBodyPart : MonoBehaviour
{
	public Enemy Owner;

	public bool WithOwnerBulletIdx = true;
	public bool WithOwnerOnHitEff = false;

	public float DamagePercent = 1;

	public SpriteRenderer SR;
	public Simple2DAnimator SAnim;
	public Collider2D Colldr;

	/// <summary>
	/// Zero or below means the part has no HP of its own and never counts as dead; Start only fills
	/// _hpCurrent when this is positive.
	/// </summary>
	public int PartHPMax = -1;
	protected int _hpCurrent;
	public Enemy.ESkinType BodyPartSkinType = Enemy.ESkinType.FleshMeat;
	public bool UseBulletPosShowFX = false;

	//存储那些击中自己的子弹id，防止重复击中的情况
	protected List<int> _beHitBulletIdxes = new List<int>();

	protected virtual void Awake()
	{
		if (SR == null)
		{
			SR = GetComponent<SpriteRenderer>();
		}
		if (SAnim == null)
		{
			SAnim = GetComponent<Simple2DAnimator>();
		}
		if (Colldr == null)
		{
			Colldr = GetComponent<Collider2D>();
		}
	}

	protected virtual void Start()
	{
		if (PartHPMax > 0)
		{
			_hpCurrent = PartHPMax;
		}
	}

	/// <summary>
	/// Clearing the list lets bullets already recorded hit this part again.
	/// </summary>
	public void CleanBulletIdxList()
	{
		_beHitBulletIdxes.Clear();
	}

	protected virtual void OnPartDead(Bullet bullet)
	{
	}

	public bool HasPartDead()
	{
		if (PartHPMax > 0 && _hpCurrent <= 0)
		{
			return true;
		}
		return false;
	}

	protected virtual void ShowOnHitColorEffect()
	{
		//撞一下变红色
		SR.DOColor(Color.red, 0.1f).OnComplete(() =>
		{
			SR.color = Color.white;
		});
	}

	/// <summary>
	/// Example: with PartHPMax 50, two hits of 30 leave 20, then -10, which is clamped to zero and
	/// calls OnPartDead; that killing hit skips the part's hit effects but is still forwarded to
	/// the owner.
	/// </summary>
	protected virtual void OnHit(Bullet bullet, Collider2D collision)
	{
		_beHitBulletIdxes.Add(bullet.Idx);
		if (PartHPMax > 0)
		{
			_hpCurrent -= bullet.GetAtt();
			if (_hpCurrent <= 0)
			{
				_hpCurrent = 0;
				OnPartDead(bullet);
			}
		}

		if (!HasPartDead())
		{
			if (SR != null)
			{
				ShowOnHitColorEffect();
			}
			MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayEnemyBodyPartOnHitFx(this, bullet, collision);
			EnemySoundEffectCtrl.PlayOnBodyHitSound(this, bullet);
		}

		// WithOwnerOnHitEff decides whether the owner also plays its hit effects; the final true
		// keeps the owner from listing this Idx.
		Owner.PublicOnHit(bullet, collision, WithOwnerOnHitEff, 
			true, DamagePercent, true);

		OnHitOtherThings(bullet);
		
	}


	protected virtual void OnHitOtherThings(Bullet bullet)
	{

	}

	protected virtual void OnTriggerEnter2DDoOther(Collider2D collision)
	{

	}

	protected virtual void OnTriggerEnter2D(Collider2D collision)
	{
		Bullet bullet = collision.GetComponent<Bullet>();
		if (bullet != null
			&& !HasPartDead()
			&& !bullet.HasDead()
			&& bullet.CanDamage
			)
		{
			//看看是否已经被这个子弹击中过一次了
			if (_beHitBulletIdxes.Count > 0)
			{
				for (int i = 0; i < _beHitBulletIdxes.Count; i++)
				{
					if (bullet.Idx == _beHitBulletIdxes[i])
					{
						return;
					}
				}
			}

			// The damage reported to the bullet is measured on the owner's HP, since that is where
			// the scaled damage lands.
			int hpBeforeShhot = Owner.GetHpCurrent();
			OnHit(bullet, collision);
			bullet.OnBeHit(this.gameObject, 1, (hpBeforeShhot - Owner.GetHpCurrent()));
		}
		else
		{
			OnTriggerEnter2DDoOther(collision);
		}

	}

	protected virtual void OnTriggerStay2D(Collider2D collision)
	{
		//Note: 放在这里，触球的事件不要有大延迟

		Bullet bullet = collision.GetComponent<Bullet>();
		// Overlaps never reach OnTriggerEnter2DDoOther; only NeedRefreshIdx bullets that pass the
		// checks deal a hit.
		if (bullet != null)
		{
			if (bullet.NeedRefreshIdx
				&& !HasPartDead()
				&& !bullet.HasDead()
				&& bullet.CanDamage
				)
			{
				//看看是否已经被这个子弹击中过一次了
				if (_beHitBulletIdxes.Count > 0)
				{
					for (int i = 0; i < _beHitBulletIdxes.Count; i++)
					{
						if (bullet.Idx == _beHitBulletIdxes[i])
						{
							return;
						}
					}
				}

				//不再用每帧

				int hpBeforeShhot = Owner.GetHpCurrent();

				OnHit(bullet, collision);

				bullet.OnBeHit(this.gameObject, 1, (hpBeforeShhot - Owner.GetHpCurrent()));
			}

		}
	}


}
