/*
 * Base class for pooled projectiles. Awake caches sibling components, and ReuseReset restores HP,
 * collider, movement, particles and timers each time the object is taken from the pool. Every
 * frame, Update turns off the collider beyond the light radius and recycles the bullet once it
 * leaves the area of plus or minus 13 by plus or minus 7. A hit goes through OnBeHit, which either
 * spends HP or, in penetrate mode, spends attack. OnDead then stops the bullet and returns it to
 * its pool, through PoolItemTag when one is present. GetAtt computes the damage, and subclasses
 * hook OnBeHitNotDead, OnDead and ReuseReset.
 */
using UnityEngine;

public class Bullet : MonoBehaviour, IPoolItem
{
	/// <summary>
	/// Fetches a component only when the inspector left the reference empty.
	/// </summary>
	protected virtual void Awake()
	{
		if (this._collider == null)
		{
			this._collider = base.GetComponent<Collider2D>();
		}
		if (this._movement == null)
		{
			this._movement = base.GetComponent<Movement>();
		}
		if (this.BForce == null)
		{
			this.BForce = base.GetComponent<BulletForce>();
		}
		if (this.SAnimator == null)
		{
			this.SAnimator = base.GetComponent<Simple2DAnimator>();
		}
		if (this._tag == null)
		{
			this._tag = base.GetComponent<PoolItemTag>();
		}
		this._nextRefreshTime = Time.time + this.RefreshIdxInterval;
	}

	protected virtual void Start()
	{
		// Start runs once per object, so on later reuses only ReuseReset refills the HP.
		this._runtimeHP = this.HPMax;
	}

	protected virtual void OnEnable()
	{
		if (this.PS != null)
		{
			// Stopping and clearing first, then playing 0.1 seconds later, keeps a re-enabled
			// bullet from showing particles left over from its previous use.
			this.PS.Stop(true);
			this.PS.Clear(true);
			base.Invoke("DelayPlayPS", 0.1f);
		}
	}

	protected void DelayPlayPS()
	{
		if (this.PS != null)
		{
			this.PS.Play(true);
		}
	}

	protected virtual void Update()
	{
		// Once its distance from the origin passes the light radius, the bullet keeps flying but
		// can no longer hit anything.
		if (this._collider != null && this._collider.enabled && base.transform.position.magnitude > MonoSingleton<GamePlayCtrl>.Instance.LightSector.TheLight.LightRadius)
		{
			this._collider.enabled = false;
		}
		// The rest of Update still runs in the frame the bullet is recycled.
		if (base.transform.position.x > 13f || base.transform.position.x < -13f || base.transform.position.y > 7f || base.transform.position.y < -7f)
		{
			MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.RecycleBullet(base.gameObject);
		}
		// Only bullets with NeedRefreshIdx take a fresh index from IdxMgr, once every
		// RefreshIdxInterval, which is 0.2 seconds by default. When allowed, they also reroll the
		// critical flag at the same time.
		if (!this.NeedRefreshIdx)
		{
			return;
		}
		if (this._nextRefreshTime > Time.time)
		{
			return;
		}
		this._nextRefreshTime = Time.time + this.RefreshIdxInterval;
		this.Idx = IdxMgr.GetNextBulletIdx();
		if (this.CanCritical)
		{
			this.IsCritical = MonoSingleton<GamePlayCtrl>.Instance.Player.IsThisBulletCritical();
		}
	}

	public void SetVeloctiy(Vector2 direction, float VelSpeed)
	{
		if (this._movement != null)
		{
			this._movement.Direction = direction;
			this._movement.VelocityValue = VelSpeed;
		}
	}

	public void SetSpeed(float VelSpeed)
	{
		if (this._movement != null)
		{
			this._movement.VelocityValue = VelSpeed;
		}
	}

	/// <summary>
	/// The multipliers stack in order. For example, Att 10 in Endless mode with Barbarrian and
	/// PowerUp on a critical hit gives 10 → 14 → 14 + 7 = 21 → 42. Each int cast truncates, so Att
	/// 1 with Barbarrian stays at 1.
	/// </summary>
	public virtual int GetAtt()
	{
		int att = this.Att;
		if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade)
		{
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Barbarrian)
			{
				att = (int)(1.4f * att);
			}
		}
		else if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
		{
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.Charactor == ArcadeLevelModeCtrl.ECharactor.Barbarrian)
			{
				att = (int)(1.4f * att);
			}
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra.PowerUp)
			{
				att += (int)(0.5f * att);
			}
		}
		if (this.IsCritical)
		{
			att *= 2;
		}
		return att;
	}

	public virtual void OnBeHit(GameObject hitThing, int damage = 1, int attDecrese = 0)
	{
		// Penetrate example with Att 10 and PenetrateMinAtt 3. A hit that removes 4 leaves Att at
		// 6, and the bullet survives. A second hit of 4 leaves Att at 2, so the bullet dies, and
		// OnDead adds the 8 lost points back, restoring 10. A hit with attDecrese of 0 or less is
		// ignored entirely.
		if (this.UsePenetrateMode)
		{
			if (attDecrese <= 0)
			{
				return;
			}
			// What the hits take is kept, so OnDead can give it back before the bullet goes back to the pool.
			this._penetrateLostAtt += Mathf.Min(attDecrese, this.Att);
			this.Att -= attDecrese;
			if (this.Att < 0)
			{
				this.Att = 0;
			}
			if (this.Att > this.PenetrateMinAtt && this.Att > 0)
			{
				this.OnBeHitNotDead();
				return;
			}
			this.OnDead();
			return;
		}
		else
		{
			// Outside penetrate mode, damage comes off HP; with the default HPMax of 1, a single
			// hit kills.
			this._runtimeHP -= damage;
			if (this._runtimeHP <= 0)
			{
				this.OnDead();
				return;
			}
			this.OnBeHitNotDead();
			return;
		}
	}

	public virtual void OnBeHitNotDead()
	{
	}

	/// <summary>
	/// Stops movement, collision and particles before recycling, so a pooled bullet cannot keep
	/// hitting while it waits to be reused.
	/// </summary>
	public virtual void OnDead()
	{
		if (this._movement != null)
		{
			this._movement.VelocityValue = 0f;
			this._movement.Runable = false;
		}
		if (this._collider != null)
		{
			this._collider.enabled = false;
		}
		if (this.PS != null)
		{
			this.PS.Clear(true);
			this.PS.Stop(true);
		}
		this.Att += this._penetrateLostAtt;
		this._penetrateLostAtt = 0;
		if (this._tag != null)
		{
			this._tag.RecycleMe();
			return;
		}
		MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.RecycleBullet(base.gameObject);
	}

	public virtual void StopCollider()
	{
		if (this._collider != null)
		{
			this._collider.enabled = false;
		}
	}

	public virtual void ResumeCollider()
	{
		if (this._collider != null)
		{
			this._collider.enabled = true;
		}
	}

	/// <summary>
	/// Reads only HP, which penetrate mode never changes.
	/// </summary>
	public bool HasDead()
	{
		return this._runtimeHP <= 0;
	}

	protected virtual void OnTriggerEnter2D(Collider2D collision)
	{
	}

	public virtual void ReuseReset()
	{
		this._runtimeHP = this.HPMax;
		if (this._collider != null)
		{
			this._collider.enabled = true;
		}
		if (this._movement != null)
		{
			this._movement.Runable = true;
		}
		if (this.SAnimator != null)
		{
			this.SAnimator.PlayAnimByName("Lauch");
		}
		if (this.CanCritical)
		{
			this.IsCritical = MonoSingleton<GamePlayCtrl>.Instance.Player.IsThisBulletCritical();
		}
		// With the defaults, the collider is off at first, switches on at 0.2 seconds and off
		// again at 0.3 seconds, giving a hit window of 0.1 seconds.
		if (this.UseDelayStartCollider)
		{
			this.StopCollider();
			base.Invoke("ResumeCollider", this.DelayStartColliderDuration);
			base.Invoke("StopCollider", this.DelayStartColliderDuration + this.ColliderStayDuration);
		}
		if (this.DelayToDie)
		{
			// Timed death is scheduled again on every reuse, after the last use's timer is dropped.
			base.CancelInvoke("OnDead");
			base.Invoke("OnDead", this.DelayToDieDuratin);
		}
		if (this.PS != null)
		{
			this.PS.Stop(true);
			this.PS.Clear(true);
		}
	}

	public int HPMax = 1;

	public float Speed = 100f;

	public int Att = 1;

	public bool CanDamage = true;

	protected int _runtimeHP = 1;

	protected int _penetrateLostAtt;

	public int Idx;

	public BulletForce BForce;

	public Simple2DAnimator SAnimator;

	public ParticleSystem PS;

	public float RefreshIdxInterval = 0.2f;

	public float DelayStartColliderDuration = 0.2f;

	public float ColliderStayDuration = 0.1f;

	public string OnHitParticalEffect = "";

	protected Collider2D _collider;

	protected Movement _movement;

	protected PoolItemTag _tag;

	public bool UsePenetrateMode;

	/// <summary>
	/// In penetrate mode, the bullet dies as soon as Att falls to this value or below.
	/// </summary>
	public int PenetrateMinAtt;

	public string HitSoundEffectName;

	public bool NeedRefreshIdx;

	protected float _nextRefreshTime;

	public bool UseDelayStartCollider;

	public bool CanCritical;

	public bool IsCritical;

	public bool CanPenetrateArmor;

	public bool DelayToDie;

	public float DelayToDieDuratin;

	public Bullet.EBulletCategory BulletCategory;

	public enum EBulletCategory
	{
		Bullet,
		Electric,
		Flame,
		Plasma
	}
}
