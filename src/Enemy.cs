/*
 * Runs one enemy's life from spawn to removal. Awake caches components and hooks a jump movement's
 * state callback. Start begins movement and finds the parent wrap. Update keeps the draw order,
 * the dead-body cleanup and the out-of-range check going. Bullet damage arrives through the
 * trigger callbacks or PublicOnHit, passes a per-enemy list of bullet Idx values that blocks
 * repeat hits, and ends in OnHit. When HP reaches zero, OnDead greys out and disables the body,
 * pays money, may fire a soul explosion, raises OnDeadEvent and records the kill, while subclasses
 * hook in through OtherInUpdate, OnHitNotDieDo and the DoOther trigger methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins;
using DG.Tweening.Core.Easing;

public class Enemy : MonoBehaviour, IPoolItem, IDifferentiation
{
	public delegate void OnDeadRun(Enemy enemy);
	/// <summary>
	/// Raised near the end of OnDead, after money and the soul explosion are handled and before the
	/// kill is counted.
	/// </summary>
	public event OnDeadRun OnDeadEvent;

	public enum EState
	{
		Moving,
		Dead
	}

	public enum ECategory
	{
		None = 0,
		Bone,
	}

	public enum EMoveLayer
	{
		Ground = 0,
		Sky,
	}

	public enum ESkinType
	{
		FleshMeat,
		Bone,
		Stone,
		Glass,
		Metal,
		Shell,
	}

	public int Money = 1;
	public int HPMax = 100;
	/// <summary>
	/// Set to HPMax in Awake; HasDead treats any value at or below zero as dead, and OnDead forces
	/// it to exactly zero.
	/// </summary>
	protected int _hpCurrent;

	protected Collider2D _collider;
	protected Rigidbody2D _rgdBody;

	public bool FixXToZero = false;

	public SpriteRenderer SR;
	public Simple2DAnimator SAnimator;

	public EState State = EState.Moving;
	public int Idx = 0;

	public IBodyMovement BodyMovement;

	//动画结束才消失，默认是false
	public bool NeedPlayDeadAnim = false;

	protected float _awakeTime;

	//叠加伤害
	protected int _addUpDamage;

	public string SoundOnStart;
	public string SoundOnHit;
	public string SoundOnDead;

	public string FXNameOnStart;
	public string FXNameOnDead;

	public string ParticleNameOnStart;
	public string ParticleNameOnDead;

	//存储那些击中自己的子弹id，防止重复击中的情况
	protected List<int> _beHitBulletIdxes = new List<int>();
	/// <summary>
	/// When false, OnDead skips CheckAndRunSoulExplosion entirely.
	/// </summary>
	public bool CanSoulExlosion = true;

	protected JumpMovement _jumpMovement;

	//跳跃敌人用这个，其他的类型的不需要使用
	public ECategory Category = ECategory.None;
	public EMoveLayer MoveLayer = EMoveLayer.Ground;
	public ESkinType SkinType = ESkinType.FleshMeat;

	/// <summary>
	/// Found in Start with GetComponentInParent, so it stays null before Start unless assigned
	/// through TheWrap; GetWrapName and the arcade kill record read it.
	/// </summary>
	protected EnemyWrapBase _wrap;
	// The same wrap under the name the subclasses read and clear.
	public EnemyWrapBase TheWrap { get { return _wrap; } set { _wrap = value; } }

	//这个开起来是为了解决敌人的层级问题，怪物往前跑，要把layer的数值加大，放到前边
	public bool NeedAutoSRLayer = true;
	/// <summary>
	/// Next Time.time at which Update recomputes the sorting order, pushed 0.15 seconds ahead on
	/// each refresh.
	/// </summary>
	protected float _nextSRLayerOrderRefreshTime = 0;

	//提示显示相关
	public string CautionToShowAtAwake;
	public float CautionToShowDelay = 3;

	/// <summary>
	/// Only caches references and sets HP; a JumpMovement found as the body movement gets
	/// OnJumpStateChangeDo as its state callback, so the Jump and Stand animations follow it.
	/// </summary>
	protected virtual void Awake()
	{
		_hpCurrent = HPMax;
		_collider = GetComponent<Collider2D>();
		_rgdBody = GetComponent<Rigidbody2D>();

		if (SR == null)
		{
			SR = GetComponent<SpriteRenderer>();
		}

		if (BodyMovement == null)
		{
			BodyMovement = GetComponent<IBodyMovement>();
		}

		if (BodyMovement != null)
		{
			if (typeof(JumpMovement).IsInstanceOfType(BodyMovement))
			{
				_jumpMovement = (JumpMovement)BodyMovement;
				_jumpMovement.OnStateChange = OnJumpStateChangeDo;
			}
		}

		if (SAnimator == null)
		{
			SAnimator = GetComponent<Simple2DAnimator>();
		}

		
		_awakeTime = Time.time;

		if (!string.IsNullOrEmpty(CautionToShowAtAwake))
		{
			MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip(CautionToShowAtAwake, CautionToShowDelay);
			UICautionsCtrl.SetCautionNeverShow(CautionToShowAtAwake);
		}
	}
	
	public float GetAwakeTime()
	{
		return _awakeTime;
	}

	public EnemyWrapBase GetWrap()
	{
		return _wrap;
	}

	public JumpMovement GetJumpMovement()
	{
		return _jumpMovement;
	}

	/// <summary>
	/// BodyMovement is used here without a check, so it must already be set in the inspector or
	/// found in Awake.
	/// </summary>
	protected virtual void Start()
	{
		BodyMovement.StartMove();

		if (!string.IsNullOrEmpty(SoundOnStart))
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(SoundOnStart, true);
		}

		if (!string.IsNullOrEmpty(ParticleNameOnStart))
		{
			MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayParticleByFullName(ParticleNameOnStart, transform.position);
		}

		_wrap = GetComponentInParent<EnemyWrapBase>();
	}

	protected virtual void Update()
	{
		// A dead enemy without a death animation is removed once its rigidbody comes to rest, or
		// at the latest three seconds after OnDead through _deadDestroyCountDown; with
		// NeedPlayDeadAnim this branch does nothing.
		if (State == EState.Dead)
		{
			if (!NeedPlayDeadAnim)
			{
				if (BodyMovement != null)
				{
					BodyMovement.StopMove();
				}
				if (_rgdBody.velocity.x == 0 && _rgdBody.velocity.y == 0)
				{
					DestroyMe();
				}
				//JUST IN CASE...
				if (_deadDestroyCountDown <= Time.time)
				{
					DestroyMe();
				}
				
			}
		}

		//Note: 添加伤害重置
		if (_addUpDamage != 0)
		{
			// Damage summed in OnHit since the last Update; it only matters when OnDead runs in
			// between, where it sets the knock-back force, so it is cleared every frame.
			_addUpDamage = 0;
		}

		if (FixXToZero)
		{
			this.transform.localPosition = new Vector3(0, this.transform.localPosition.y, this.transform.localPosition.z);
		}

		// Every 0.15 seconds, a live enemy's sortingOrder is recomputed from the local y of its
		// sprite's bottom edge (half the sprite height times the x scale), so lower enemies get
		// larger orders and draw in front. Example: y 3, height 2, scale 1 gives 4285 * (7 - 2/7)
		// = 28770; y 0 gives 30607, which is clamped to 30000.
		if (!HasDead() && NeedAutoSRLayer && Time.time >= _nextSRLayerOrderRefreshTime)
		{
			_nextSRLayerOrderRefreshTime = Time.time + 0.15f;
			int newOrder = (int)(4285f * (7 - (transform.localPosition.y - (SR.size.y / 2f) * transform.localScale.x) / 7));
			if (newOrder < 0)
			{
				newOrder = 0;
			}
			if (newOrder > 30000)
			{
				newOrder = 30000;
			}
			if (SR.sortingOrder != newOrder)
			{
				SR.sortingOrder = newOrder;
			}
		}

		// Runs every frame for dead enemies too, so a corpse that falls past the limit is also
		// removed.
		CheckGetTooFar();
		OtherInUpdate();
	}

	/// <summary>
	/// When on, CheckGetTooFar moves an enemy whose local y is at or below FixBadLocalY back up to
	/// FixLocalY, and the -3 loss check is skipped that frame.
	/// </summary>
	public bool ShouldFixLocalY = false;
	public float FixBadLocalY = -0.5f;
	public float FixLocalY = 1;

	protected virtual void CheckGetTooFar()
	{
		if (ShouldFixLocalY && transform.localPosition.y <= FixBadLocalY)
		{
			transform.localPosition = new Vector3(transform.localPosition.x, FixLocalY, transform.localPosition.z);
		}
		else
		{
			// Below local y -3 the enemy counts as lost: a live one is killed without a bullet, so
			// it still pays money and counts as a kill, then it is removed at once.
			if (transform.localPosition.y <= -3)
			{
				Debug.LogWarning("Get too far!!!");
				if (!HasDead())
				{
					OnDead(null);
				}
				// Runs for dead enemies too, including ones still playing a death animation.
				DestroyMe();
			}
		}
	}

	protected virtual void OtherInUpdate()
	{

	}

	/// <summary>
	/// Animations follow the jump state only while alive, so a dead enemy's stopped or Dead
	/// animation is not overridden.
	/// </summary>
	public virtual void OnJumpStateChangeDo()
	{
		if (_jumpMovement.State == JumpMovement.EState.Jump)
		{
			if (HasDead()) return;
			SAnimator.PlayAnimByName("Jump");
		}
		else if (_jumpMovement.State == JumpMovement.EState.Stand)
		{
			if (HasDead()) return;
			SAnimator.PlayAnimByName("Stand");
		}
	}

	/// <summary>
	/// Removes the wrap parent when there is one, so the enemy and its wrap go together; otherwise
	/// only this object. Destroy takes effect at the end of the frame, so the rest of the current
	/// Update still runs.
	/// </summary>
	public void DestroyMe()
	{
		EnemyWrapBase wrap = GetComponentInParent<EnemyWrapBase>();
		if (wrap != null)
		{
			Destroy(wrap.gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
		
	}

	public void StopCollider()
	{
		if (_collider != null)
		{
			_collider.enabled = false;
		}
	}

	public void ResumeCollider()
	{
		if (_collider != null)
		{
			_collider.enabled = true;
		}
	}
	/// <summary>
	/// -1 until OnDead sets it to the death time plus three seconds; it is only read in the dead
	/// branch of Update.
	/// </summary>
	protected float _deadDestroyCountDown = -1;

	/// <summary>
	/// May be called with a null bullet, as CheckGetTooFar does; the knock-back and the soul
	/// explosion are then skipped.
	/// </summary>
	public virtual void OnDead(Bullet bullet)
	{
		// Zeroing HP first makes HasDead true, so later hits, ResumeMovement and jump animation
		// callbacks are ignored.
		_hpCurrent = 0;
		State = EState.Dead;
		_deadDestroyCountDown = Time.time + 3;
		if (_collider != null)
		{
			_collider.enabled = false;
		}

		// Simulation is switched on so the knock-back force below can move the body.
		_rgdBody.simulated = true;

		//如果自己有动画控制器，停止动画
		if (SAnimator != null)
		{
			SAnimator.StopAnim();
		}

		//如果有移动控制器，关掉移动跳跃
		if (BodyMovement != null)
		{
			BodyMovement.StopMove();
		}

		if (NeedPlayDeadAnim)
		{
			if (SAnimator != null)
			{
				SAnimator.PlayAnimByName("Dead");
			}
		}
		else
		{
			if (SR != null)
			{
				SR.gameObject.layer = 8;//Dead
				SR.material.color = new Color(0.38f, 0.38f, 0.38f);
				SR.sortingLayerName = "BattleDeadGround";
				SR.gameObject.layer = 2;
			}

			// A non-zero velocity keeps Update's at-rest check from removing the body before the
			// knock-back force takes effect.
			_rgdBody.velocity = new Vector2(0, 0.01f);

			//加入一定的力量，让敌人飞一会
			float force = 2 * _addUpDamage;
			// The push points from the bullet to the enemy, with twice the damage taken since the
			// last Update: a 40-damage killing hit gives a force of 80.
			if (bullet != null)
			{
				Vector3 dir = (this.transform.position - bullet.transform.position).normalized;
				_rgdBody.AddForce(new Vector2(dir.x * force, dir.y * force));
			}

			MonoSingleton<GamePlayCtrl>.Instance.NeedUpdateLight();
		}

		
		//Note: 停下碰撞组件
		ShellBody[] shellBodies = GetComponentsInChildren<ShellBody>();
		// Child hit zones lose their colliders so bullets stop landing on the corpse through them.
		if (shellBodies != null)
		{
			for (int i = 0; i < shellBodies.Length; i++)
			{
				Collider2D[] cld2ds = shellBodies[i].GetComponents<Collider2D>();
				if (cld2ds != null)
				{
					for (int k = 0; k < cld2ds.Length; k++)
					{
						cld2ds[k].enabled = false;
					}
				}
			}
		}
		//Note: 把没用的组件改个色彩
		SpriteRenderer[] srs = GetComponentsInChildren<SpriteRenderer>();
		if (srs != null)
		{
			for (int i = 0; i < srs.Length; i++)
			{
				// The main SR is skipped; it is greyed only in the branch without a death
				// animation.
				if (srs[i] != SR)
				{
					srs[i].gameObject.layer = 8;//Dead
					srs[i].material.color = new Color(0.25f, 0.25f, 0.25f);
					srs[i].sortingLayerName = "BattleDeadGround";
				}
			}
		}

		//Note: 把身体组件的碰撞也停下来
		EnemyBodyPart[] enemyParts = GetComponentsInChildren<EnemyBodyPart>();
		if (enemyParts != null)
		{
			for (int i = 0; i < enemyParts.Length; i++)
			{
				Collider2D[] cld2ds = enemyParts[i].GetComponents<Collider2D>();
				if (cld2ds != null)
				{
					for (int k = 0; k < cld2ds.Length; k++)
					{
						cld2ds[k].enabled = false;
					}
				}
			}
		}


		//音效
		if (!string.IsNullOrEmpty(SoundOnDead))
		{
			MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(SoundOnDead, true);
		}

		if (!string.IsNullOrEmpty(ParticleNameOnDead))
		{
			SimpleParticleItem particle = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetParticleByFullName(ParticleNameOnDead, MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
			if (particle != null)
			{
				particle.transform.position = this.transform.position;
				particle.PlayParticle();
			}
		}

		//加钱
		int fMoney = Money;
		Ability abMoney = MonoSingleton<GamePlayCtrl>.Instance.Player.AbilityPacakge.GetUsingMoney();
		AbilityMoneyLv1 amLv1 = null;
		if (abMoney != null)
		{
			amLv1 = (AbilityMoneyLv1)abMoney;
			fMoney = Money + (int)(Money * amLv1.GetAdditionPercent());
		}

		if (fMoney > 0)
		{
			MonoSingleton<GamePlayCtrl>.Instance.AddMoneyStar(fMoney);
		}

		//Soul Explosion
		if (CanSoulExlosion)
		{
			CheckAndRunSoulExplosion(bullet);
		}

		if (OnDeadEvent != null)
		{
			OnDeadEvent(this);
		}

		MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.KillNum, 1);

		// Arcade mode also records which wrap died by its object name; without a wrap nothing is
		// recorded.
		if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade
			&& _wrap != null)
		{
			MonoSingleton<GamePlayCtrl>.Instance.RuntimeStat.AddToCacheAsArcardeEnemyDead(_wrap.gameObject.name);
		}
	}

	/// <summary>
	/// Shared damage path for direct hits and body parts. With useHitPercent the attack is scaled
	/// and truncated; for example, attack 25 at 0.5 deals 12. cancelRecordBullet leaves the Idx
	/// list untouched, which body parts use because they keep their own list.
	/// </summary>
	protected virtual void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1f, bool cancelRecordBullet = false)
	{
		//Note: 如果已经死了
		if (HasDead()) return;

		if (!cancelRecordBullet)
		{
			_beHitBulletIdxes.Add(bullet.Idx);
		}
		
		if (useHitPercent)
		{
			_hpCurrent -= (int)(bullet.GetAtt() * hitPercent);
			_addUpDamage += (int)(bullet.GetAtt() * hitPercent);
		}
		else
		{
			_hpCurrent -= bullet.GetAtt();
			_addUpDamage += bullet.GetAtt();
		}
		//后边的类型不需要特效
		if (DoOnHitPESE && !typeof(SilentBullet).IsInstanceOfType(bullet))
		{
			MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayEnemyOnHitFx(this, bullet, collision);
			EnemySoundEffectCtrl.PlayOnHitSound(this, bullet);
		}

		// A killing hit goes straight to OnDead and skips the red flash, the knock-back and
		// OnHitNotDieDo.
		if (_hpCurrent <= 0)
		{
			_hpCurrent = 0;
			OnDead(bullet);
		}
		else
		{
			//撞一下变红色
			if (DoOnHitPESE && SR.color.a > 0.01f)
			{
				SR.DOColor(Color.red, 0.1f).OnComplete(() =>
				{
					SR.color = Color.white;
				});
			}
			
			//产生可能的爆炸效果
			if (bullet.BForce != null)
			{
				OnBulletForceHitDo(bullet);
			}
			//音效
			if (!string.IsNullOrEmpty(SoundOnHit) && DoOnHitPESE)
			{
				MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(SoundOnHit, false);
			}
			
			OnHitNotDieDo(bullet);
		}
	}

	/// <summary>
	/// Stops movement and schedules ResumeMovement after BForce.ResumeSec; ResumeMovement will not
	/// restart a dead enemy. The push points from the world origin to the enemy.
	/// </summary>
	protected virtual void OnBulletForceHitDo(Bullet bullet)
	{
		if (BodyMovement != null)
		{
			BodyMovement.StopMove();
			Invoke("ResumeMovement", bullet.BForce.ResumeSec);
		}

		Vector3 dir = (this.transform.position - Vector3.zero).normalized;
		_rgdBody.AddForce(new Vector2(dir.x * bullet.BForce.Force, dir.y * bullet.BForce.Force));
	}

	protected virtual void OnHitNotDieDo(Bullet bullet)
	{

	}

	/// <summary>
	/// Entry point for body parts, which call it with their own damage percent and
	/// cancelRecordBullet set.
	/// </summary>
	public void PublicOnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE= true, bool useHitPercent = false, float nextHitPercent = 1f, bool cancelRecordBullet = false)
	{
		OnHit(bullet, collision, DoOnHitPESE, useHitPercent, nextHitPercent, cancelRecordBullet);
	}

	public virtual void OnTouchPlayer()
	{
	}

	public virtual void ResumeMovement()
	{
		if (BodyMovement != null)
		{
			if (!HasDead())
			{
				BodyMovement.StartMove();
			}
		}
	}

	public bool HasDead()
	{
		return _hpCurrent <= 0;
	}

	/// <summary>
	/// A live, damaging bullet whose Idx is not yet listed deals one hit, and the HP actually lost
	/// is reported back through OnBeHit. Example: with HP 30 and attack 50, HP is clamped to 0 and
	/// the bullet is told 30. Any other collider, or a bullet failing these checks, goes to
	/// OnTriggerEnter2DDoOther.
	/// </summary>
	protected virtual void OnTriggerEnter2D(Collider2D collision)
	{
		

		Bullet bullet = collision.GetComponent<Bullet>();
		if (bullet != null
			&& !HasDead()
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

			int hpBeforeShhot = _hpCurrent;
			OnHit(bullet, collision);
			bullet.OnBeHit(this.gameObject, 1, (hpBeforeShhot - _hpCurrent));
		}
		else
		{
			OnTriggerEnter2DDoOther(collision);
		}
		
	}
	/// <summary>
	/// Runs the same trigger logic as if the bullet's own collider had touched this enemy,
	/// including the repeat-hit check.
	/// </summary>
	public void OnBulletHitIndirectly(Bullet bullet)
	{
		Collider2D collision = bullet.GetComponent<Collider2D>();
		if (collision != null)
		{
			OnTriggerEnter2D(collision);
		}
	}

	/// <summary>
	/// While overlapping, only bullets flagged NeedRefreshIdx can hit, and the same Idx check still
	/// blocks a repeat; everything else goes to OnTriggerStay2DDoOther.
	/// </summary>
	protected virtual void OnTriggerStay2D(Collider2D collision)
	{
		//Note: 放在这里，触球的事件不要有大延迟

		Bullet bullet = collision.GetComponent<Bullet>();
		if (bullet != null
			&& bullet.NeedRefreshIdx
			&& !HasDead()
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
			int hpBeforeShhot = _hpCurrent;
			OnHit(bullet, collision);
			bullet.OnBeHit(this.gameObject, 1, (hpBeforeShhot - _hpCurrent));
		}
		else
		{
			OnTriggerStay2DDoOther(collision);
		}
	}

	protected virtual void OnTriggerEnter2DDoOther(Collider2D collision)
	{

	}

	protected virtual void OnTriggerStay2DDoOther(Collider2D collision)
	{

	}

	protected void OnCollisionEnter2D(Collision2D collision)
	{
	}


	/// <summary>
	/// Fraction of HPMax lost: HPMax 100 with 70 left gives 0.3.
	/// </summary>
	public float GetLoseHPPercent()
	{
		return (HPMax - _hpCurrent) / (float)HPMax;
	}

	public void ReuseReset()
	{

	}

	/// <summary>
	/// Last recorded bullet Idx, or -1 when nothing has hit yet.
	/// </summary>
	public int GetLatestBulletIdx()
	{
		if (_beHitBulletIdxes != null && _beHitBulletIdxes.Count > 0)
		{
			return _beHitBulletIdxes[_beHitBulletIdxes.Count - 1];
		}
		else
		{
			return -1;
		}
	}

	/// <summary>
	/// Marks an Idx as already hit, so both trigger methods ignore that bullet from then on.
	/// </summary>
	public void AddBulletIdx(int idx)
	{
		_beHitBulletIdxes.Add(idx);
	}

	/// <summary>
	/// Needs the killing bullet; without one, as in the out-of-range death, nothing fires.
	/// </summary>
	public void CheckAndRunSoulExplosion(Bullet bullet)
	{
		if (bullet == null) return;

		bool skillOn = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.SoulExplosion.GetIsExplosionReady();
		bool getByExplosionBullet = false;
		// A kill by a bullet named SoulExplosionBullet fires an explosion even when the skill is
		// not ready; only a ready skill is consumed afterwards.
		if (bullet.name == "SoulExplosionBullet")
		{
			getByExplosionBullet = true;
		}

		if (!skillOn && !getByExplosionBullet)
		{
			return;
		}

		Gun fxGun = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetGunByFullName("DynamicGunPools.SoulExplosionTriggerGun", MonoSingleton<GamePlayCtrl>.Instance.BulletRuntimeParent);
		fxGun.transform.position = this.transform.position;
		fxGun.Att = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.SoulExplosion.GetAtt();
		fxGun.LaunchSpeed = 0;
		fxGun.BulletLauchStartPoint = this.transform.position;
		fxGun.ShootTarget = this.transform;
		fxGun.Fire();

		if (skillOn)
		{
			MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.SoulExplosion.OnSkillEffectFinish();
		}

		Debug.Log("soul explosion fired");
	}

	public string GetWrapName()
	{
		if (_wrap != null)
		{
			return _wrap.gameObject.name;
		}
		return "";
	}

	/// <summary>
	/// The enemy keeps no differentiation parameter: GetDiffParam returns 1, and MakeDifference
	/// only forwards to the body movement when it implements IDifferentiation.
	/// </summary>
	public void SetDiffParam(float param)
	{
		
	}

	public float GetDiffParam()
	{
		return 1;
	}

	public void MakeDifference()
	{
		if (BodyMovement != null)
		{
			if (typeof(IDifferentiation).IsAssignableFrom(BodyMovement.GetType()))
			{
				((IDifferentiation)BodyMovement).MakeDifference();
			}
		}
	}
	public int GetHpCurrent()
	{
		return _hpCurrent;
	}
}
