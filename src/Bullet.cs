using UnityEngine;

// Token: 0x02000006 RID: 6
public class Bullet : MonoBehaviour, IPoolItem
{
	// Token: 0x06000034 RID: 52 RVA: 0x00002418 File Offset: 0x00000618
	protected virtual void Awake()
	{
		// Fields already wired in the inspector are kept; lookups run only for the ones left
		// empty.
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
		// The first index refresh is due one interval after creation, not on the first frame.
		this._nextRefreshTime = Time.time + this.RefreshIdxInterval;
	}

	// Token: 0x06000035 RID: 53 RVA: 0x000024C6 File Offset: 0x000006C6
	protected virtual void Start()
	{
		// Runtime HP starts full here, and a pooled bullet gets it back only through ReuseReset.
		this._runtimeHP = this.HPMax;
	}

	// Token: 0x06000036 RID: 54 RVA: 0x000024D4 File Offset: 0x000006D4
	protected virtual void OnEnable()
	{
		// Stopping and clearing first keeps trails from the bullet's last life from showing at its
		// new position.
		if (this.PS != null)
		{
			this.PS.Stop(true);
			this.PS.Clear(true);
			// The effect restarts 0.1 s later, after the object has been placed for this use.
			base.Invoke("DelayPlayPS", 0.1f);
		}
	}

	// Token: 0x06000037 RID: 55 RVA: 0x0000250D File Offset: 0x0000070D
	protected void DelayPlayPS()
	{
		if (this.PS != null)
		{
			this.PS.Play(true);
		}
	}

	// Token: 0x06000038 RID: 56 RVA: 0x00002528 File Offset: 0x00000728
	protected virtual void Update()
	{
		// Past the light radius the bullet keeps flying but can no longer hit anything.
		if (this._collider != null && this._collider.enabled && base.transform.position.magnitude > MonoSingleton<GamePlayCtrl>.Instance.LightSector.TheLight.LightRadius)
		{
			this._collider.enabled = false;
		}
		// The bounds are fixed world units (x within ±13, y within ±7), not screen size, so they
		// must change with the camera.
		if (base.transform.position.x > 13f || base.transform.position.x < -13f || base.transform.position.y > 7f || base.transform.position.y < -7f)
		{
			MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.RecycleBullet(base.gameObject);
		}
		// The shot index and critical roll are renewed at most once per RefreshIdxInterval, and
		// only when NeedRefreshIdx is set.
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
			// Critical is rolled again on each refresh, so one long-lived bullet can switch
			// between critical and normal.
			this.IsCritical = MonoSingleton<GamePlayCtrl>.Instance.Player.IsThisBulletCritical();
		}
	}

	// Token: 0x06000039 RID: 57 RVA: 0x0000262B File Offset: 0x0000082B
	public void SetVeloctiy(Vector2 direction, float VelSpeed)
	{
		if (this._movement != null)
		{
			this._movement.Direction = direction;
			this._movement.VelocityValue = VelSpeed;
		}
	}

	// Token: 0x0600003A RID: 58 RVA: 0x00002652 File Offset: 0x00000852
	public void SetSpeed(float VelSpeed)
	{
		if (this._movement != null)
		{
			this._movement.VelocityValue = VelSpeed;
		}
	}

	// Token: 0x0600003B RID: 59 RVA: 0x00002670 File Offset: 0x00000870
	public virtual int GetAtt()
	{
		// Bonuses stack by multiplying. With Att 10, Barbarrian in Endless with PowerUp gives 14,
		// then 14 + 7 = 21, and 42 on a critical. Each step rounds down to an integer.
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

	// Token: 0x0600003C RID: 60 RVA: 0x00002710 File Offset: 0x00000910
	public virtual void OnBeHit(GameObject hitThing, int damage = 1, int attDecrese = 0)
	{
		if (this.UsePenetrateMode)
		{
			// In penetrate mode a hit that removes no attack leaves the bullet unchanged, and HP
			// is ignored.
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
			// The bullet goes on only while its attack stays above PenetrateMinAtt. Reaching or
			// dropping below that value kills it.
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
			// HP mode: with HPMax 1 the first hit of damage 1 or more kills the bullet.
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

	// Token: 0x0600003D RID: 61 RVA: 0x00002781 File Offset: 0x00000981
	public virtual void OnBeHitNotDead()
	{
	}

	// Token: 0x0600003E RID: 62 RVA: 0x00002784 File Offset: 0x00000984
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
		// Pooled items go back through their tag. Untagged ones go back to the bullet manager
		// instead.
		if (this._tag != null)
		{
			this._tag.RecycleMe();
			return;
		}
		MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.RecycleBullet(base.gameObject);
	}

	// Token: 0x0600003F RID: 63 RVA: 0x0000282A File Offset: 0x00000A2A
	public virtual void StopCollider()
	{
		if (this._collider != null)
		{
			this._collider.enabled = false;
		}
	}

	// Token: 0x06000040 RID: 64 RVA: 0x00002846 File Offset: 0x00000A46
	public virtual void ResumeCollider()
	{
		if (this._collider != null)
		{
			this._collider.enabled = true;
		}
	}

	// Token: 0x06000041 RID: 65 RVA: 0x00002862 File Offset: 0x00000A62
	public bool HasDead()
	{
		// Only HP is checked, so a bullet that died in penetrate mode can still report false here.
		return this._runtimeHP <= 0;
	}

	// Token: 0x06000042 RID: 66 RVA: 0x00002874 File Offset: 0x00000A74
	protected virtual void OnTriggerEnter2D(Collider2D collision)
	{
	}

	// Token: 0x06000043 RID: 67 RVA: 0x00002878 File Offset: 0x00000A78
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
			// Each reuse gets a new critical roll.
			this.IsCritical = MonoSingleton<GamePlayCtrl>.Instance.Player.IsThisBulletCritical();
		}
		// The collider turns on after DelayStartColliderDuration and off ColliderStayDuration
		// later. With the defaults it is live from 0.2 s to 0.3 s.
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

	// Token: 0x04000092 RID: 146
	public int HPMax = 1;

	// Token: 0x04000093 RID: 147
	public float Speed = 100f;

	// Token: 0x04000094 RID: 148
	public int Att = 1;

	// Token: 0x04000095 RID: 149
	public bool CanDamage = true;

	// Token: 0x04000097 RID: 151
	protected int _runtimeHP = 1;

	protected int _penetrateLostAtt;

	// Token: 0x04000098 RID: 152
	public int Idx;

	// Token: 0x04000099 RID: 153
	public BulletForce BForce;

	// Token: 0x0400009A RID: 154
	public Simple2DAnimator SAnimator;

	// Token: 0x0400009B RID: 155
	public ParticleSystem PS;

	// Token: 0x0400009C RID: 156
	public float RefreshIdxInterval = 0.2f;

	// Token: 0x0400009D RID: 157
	public float DelayStartColliderDuration = 0.2f;

	// Token: 0x0400009E RID: 158
	public float ColliderStayDuration = 0.1f;

	// Token: 0x0400009F RID: 159
	public string OnHitParticalEffect = "";

	// Token: 0x040000A0 RID: 160
	protected Collider2D _collider;

	// Token: 0x040000A1 RID: 161
	protected Movement _movement;

	// Token: 0x040000A2 RID: 162
	protected PoolItemTag _tag;

	// Token: 0x040000A3 RID: 163
	public bool UsePenetrateMode;

	// Token: 0x040000A4 RID: 164
	public int PenetrateMinAtt;

	// Token: 0x040000A5 RID: 165
	public string HitSoundEffectName;

	// Token: 0x040000A6 RID: 166
	public bool NeedRefreshIdx;

	// Token: 0x040000A7 RID: 167
	protected float _nextRefreshTime;

	// Token: 0x040000A8 RID: 168
	public bool UseDelayStartCollider;

	// Token: 0x040000A9 RID: 169
	public bool CanCritical;

	// Token: 0x040000AA RID: 170
	public bool IsCritical;

	// Token: 0x040000AB RID: 171
	public bool CanPenetrateArmor;

	// Token: 0x040000AC RID: 172
	public bool DelayToDie;

	// Token: 0x040000AD RID: 173
	public float DelayToDieDuratin;

	// Token: 0x040000AE RID: 174
	public Bullet.EBulletCategory BulletCategory;

	// Token: 0x02000007 RID: 7
	public enum EBulletCategory
	{
		// Token: 0x040000B0 RID: 176
		Bullet,
		// Token: 0x040000B1 RID: 177
		Electric,
		// Token: 0x040000B2 RID: 178
		Flame,
		// Token: 0x040000B3 RID: 179
		Plasma
	}
}
