/*
 * Runs a boss enemy as a chain of actions: jumping, dart throwing, paper-man summoning, a charged
 * near attack, a dash, a vanishing "wood" dodge, and a single fake death followed by rebirth. Most
 * chains finish in AutoDoNextAction, which picks the next action mainly from the boss's current
 * height. Steps are linked by Invoke timers, DOTween tweens and public callbacks, such as
 * ThrowDart, EndDart, RunPaperAttack and OnJumpLandAnimEnd, that nothing in this class calls, so a
 * chain halts unless outside code calls them. ActState, the pending Invokes and the running tweens
 * together form the shared state, which is why CancelInvoke and DOKill appear wherever an action
 * is cut short.
 */
using System;
using DG.Tweening;
using UnityEngine;


public class Sekiro : Enemy
{
	/// <summary>
	/// Starts idle, schedules the first decision 1.2 s later and places the boss at a random
	/// height. When the RandomIdx(100) roll is below 70, it arms a one-time fake death that fires
	/// once 50% to 70% of HP is lost.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		DoActIdle();
		base.Invoke("AutoDoNextAction", 1.2f);
		ComeAtSomeWhereY();
		if (RandomUtil.RandomIdx(100, false) < 70)
		{
			this._shouldFakeDeath = true;
			this._loseHPPercentToFakeDeath = UnityEngine.Random.Range(0.5f, 0.7f);
		}
	}

	public void ComeAtSomeWhereY()
	{
		// The height range 2.1 to 5.35 covers every band in AutoDoNextAction: below 3.1, 3.1 to
		// 3.6, 3.6 to 4.5, and 4.5 and above.
		base.transform.localPosition = new Vector3(0f, UnityEngine.Random.Range(2.1f, 5.35f), 0f);
	}

	/// <summary>
	/// Damage can break a near attack (only while still Ready) or a dash. Once the HP lost since
	/// that action began reaches its shutdown amount, pending Invokes are cancelled and the boss
	/// vanishes into Wood. Example: a near attack starting at 5000 HP is broken by any hit that
	/// leaves 4600 or less, with the default 400.
	/// </summary>
	protected override void OnHitNotDieDo(Bullet bullet)
	{
		if (this.ActState == Sekiro.EActState.NearAttack)
		{
			if (this.NearAttackState == Sekiro.ENearAttackState.Ready && this._nearAttackOnHoldHP - this._hpCurrent >= this.NearAttackShutdownHP)
			{
				base.CancelInvoke();
				this.DoActWood();
			}
		}
		else if (this.ActState == Sekiro.EActState.Dash)
		{
			if (this._dashOnHoldHP - this._hpCurrent >= this.DashShutdownHP)
			{
				base.CancelInvoke();
				this.DoActWood();
			}
		}
		// This runs after the interrupt check, so a hit that has just sent the boss into Wood
		// cannot also start the fake death; a later hit still can.
		if (this.ActState != Sekiro.EActState.Wood && this._shouldFakeDeath && this.GetLoseHPPercent() >= this._loseHPPercentToFakeDeath)
		{
			this.DoActFakeDeath();
		}
	}

	protected override void OtherInUpdate()
	{
		// During the running dash phase the speed multiplier rises by DashMultiDelta on each call
		// until it is at or above MaxDashMovMulti. With the defaults, 0.8 per call from 0 passes
		// 50 after 63 calls.
		if (this.ActState == Sekiro.EActState.Dash)
		{
			if (this.DashState == Sekiro.EDashState.Running)
			{
				float moveSpeedMulti = this.BodyMovement.GetMoveSpeedMulti();
				if (moveSpeedMulti < this.MaxDashMovMulti)
				{
					this.BodyMovement.SetMoveSpeedMulti(moveSpeedMulti + this.DashMultiDelta);
				}
			}
		}
		else if (this.ActState == Sekiro.EActState.Paper && this.PaperState == Sekiro.EPaperState.Running)
		{
			// The end time is checked first, so no paper man spawns on the frame the attack ends.
			// Because DoActPaper zeroes _nextSpawnAt, the first paper man spawns on the first
			// running frame, and later ones 0.3 to 0.5 s apart.
			if (this._paperEndAt <= Time.time)
			{
				this.EndPaper();
			}
			else if (this._nextSpawnAt <= Time.time)
			{
				this._nextSpawnAt = Time.time + UnityEngine.Random.Range(0.3f, 0.5f);
				this.SpawnPaperMan();
			}
		}
	}

	public override void OnDead(Bullet bullet)
	{
		base.OnDead(bullet);
		// Stops any queued action and a jump's tweens, so a dead boss never moves or attacks
		// again.
		base.CancelInvoke();
		this._wrap.transform.DOKill(false);
		base.transform.DOKill(false);
	}

	/// <summary>
	/// Picks the next action from height y. At y ≥ 4.5 it dashes. From 3.6 to 4.5, a RandomIdx(100)
	/// roll below 70 picks paper; otherwise, under Flare illumination it picks paper while the
	/// FlashLight skill is not running and dart-and-jump while it is, and without Flare it picks
	/// dart-and-jump. From 3.1 to 3.6, Flare with the flashlight off gives a fast jump and any
	/// other case gives dart-and-jump. Below 3.1 it uses the near attack. Example: y = 3.3 under
	/// Flare with the flashlight off leads to RunFastJump.
	/// </summary>
	public void AutoDoNextAction()
	{
		float y = base.transform.localPosition.y;
		if (y >= 4.5f)
		{
			this.DoActDash();
			return;
		}
		if (y >= 3.6f)
		{
			if (RandomUtil.RandomIdx(100, false) < 70)
			{
				this.DoActPaper();
				return;
			}
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
			{
				if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FlashLight.State == Skill.EState.Running)
				{
					this.RunDartAndJump();
					return;
				}
				this.DoActPaper();
				return;
			}
			else
			{
				this.RunDartAndJump();
			}
		}
		else
		{
			if (y >= 3.1f)
			{
				if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
				{
					if (MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.FlashLight.State == Skill.EState.Running)
					{
						this.RunDartAndJump();
					}
					else
					{
						this.RunFastJump();
					}
				}
				else
				{
					this.RunDartAndJump();
				}
				return;
			}
			this.DoActNearAttack();
		}
	}

	/// <summary>
	/// Random.Range with int arguments excludes the maximum, so this sets 2 or 3. DealAfterJumpEnd
	/// spends one count at once to start the first jump.
	/// </summary>
	public void RunFastJump()
	{
		this._fastJumpLeftCnt = UnityEngine.Random.Range(2, 4);
		this.DealAfterJumpEnd();
	}

	/// <summary>
	/// Range(3, 4) always yields 3, and Flare lowers it to 2. These are darts after the first one,
	/// which starts immediately. Traced through EndDart and DealAfterJumpEnd, this gives four dart
	/// actions, or three under Flare, before control returns to AutoDoNextAction.
	/// </summary>
	public void RunDartAndJump()
	{
		this._dartJumpLeftCnt = UnityEngine.Random.Range(3, 4);
		if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.Illumination == EndlessLevelModeCtrl.EIllumination.Flare)
		{
			this._dartJumpLeftCnt = 2;
		}
		this.DoActDart();
	}

	/// <summary>
	/// Zeroes the speed multiplier and stops movement. OnJumpLandAnimEnd uses it as the visible
	/// pause during a landing delay.
	/// </summary>
	public void DoActIdle()
	{
		this.ActState = Sekiro.EActState.Idle;
		this.SAnimator.PlayAnimByName("Idle");
		this.BodyMovement.SetMoveSpeedMulti(0f);
		this.BodyMovement.StopMove();
	}

	/// <summary>
	/// A jump turns the wrapper's z rotation by jumpAngle in a random direction and tweens the
	/// boss's own local Y. A jumpYLoc of 1 or less leaves the height unchanged. Completion of the
	/// rotation tween, not the move, triggers JumpOnLand.
	/// </summary>
	public void DoActJump(float duration, float jumpAngle, float jumpYLoc, float actionDelayOnLand = 0f)
	{
		this.ActState = Sekiro.EActState.Jump;
		this._actionDelayOnLand = actionDelayOnLand;
		this.SAnimator.PlayAnimByName("JumpStart");
		float direction = 1f;
		if (RandomUtil.RandomBool())
		{
			direction = -1f;
		}
		this._wrap.transform.DORotate(new Vector3(0f, 0f, this._wrap.transform.eulerAngles.z + direction * jumpAngle), duration, RotateMode.Fast).OnComplete(new TweenCallback(this.JumpOnLand));
		if (jumpYLoc > 1f)
		{
			base.transform.DOLocalMoveY(jumpYLoc, duration, false);
		}
	}

	/// <summary>
	/// Only plays the landing animation; the chain continues when OnJumpLandAnimEnd is called.
	/// </summary>
	protected void JumpOnLand()
	{
		this.SAnimator.PlayAnimByName("JumpEnd");
	}

	/// <summary>
	/// With a landing delay, the next step runs through Invoke, so any CancelInvoke during the
	/// pause (wood, fake death, death) also drops the continuation.
	/// </summary>
	public void OnJumpLandAnimEnd()
	{
		if (this._actionDelayOnLand > 0f)
		{
			this.DoActIdle();
			base.Invoke("DealAfterJumpEnd", this._actionDelayOnLand);
			return;
		}
		this.DealAfterJumpEnd();
	}

	/// <summary>
	/// Remaining fast jumps take priority over remaining darts, and the chain returns to
	/// AutoDoNextAction only when both counts are zero. After rebirth (State2), jumps take 0.35 s
	/// instead of 0.45 s and turn 60 to 110 degrees instead of 50 to 100.
	/// </summary>
	protected void DealAfterJumpEnd()
	{
		if (this._fastJumpLeftCnt > 0)
		{
			this._fastJumpLeftCnt--;
			if (this.LifeState == Sekiro.ELifeState.State1)
			{
				float jumpAngle = UnityEngine.Random.Range(50f, 100f);
				float jumpYLoc = UnityEngine.Random.Range(2.1f, 5.35f);
				this.DoActJump(0.45f, jumpAngle, jumpYLoc, 0.4f);
				return;
			}
			if (this.LifeState == Sekiro.ELifeState.State2)
			{
				float jumpAngle = UnityEngine.Random.Range(60f, 110f);
				float jumpYLoc = UnityEngine.Random.Range(2.1f, 5.35f);
				this.DoActJump(0.35f, jumpAngle, jumpYLoc, 0.4f);
				return;
			}
		}
		else
		{
			if (this._dartJumpLeftCnt > 0)
			{
				this._dartJumpLeftCnt--;
				this.DoActDart();
				return;
			}
			this.AutoDoNextAction();
		}
	}

	/// <summary>
	/// Only sets the state and plays the animation. The dart itself comes from ThrowDart, and the
	/// follow-up jump from EndDart.
	/// </summary>
	public void DoActDart()
	{
		this.ActState = Sekiro.EActState.Dart;
		this.SAnimator.PlayAnimByName("Dart");
	}

	/// <summary>
	/// Spawns a dart copy under the enemy parent and gives it a fresh monster index, which also
	/// becomes its sorting order so later spawns draw above earlier ones. It copies the wrapper's
	/// rotation and sets the dart's height to the boss's height plus the DartStartPos offset.
	/// </summary>
	public void ThrowDart()
	{
		GameObject dart = UnityEngine.Object.Instantiate<GameObject>(this.DartTpl.gameObject, MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform);
		dart.name = this.DartTpl.name;
		dart.gameObject.SetActive(true);
		EnemyWrapBase dartWrap = dart.GetComponent<EnemyWrapBase>();
		if (dartWrap != null)
		{
			dartWrap.TheEnemy.gameObject.SetActive(true);
			dartWrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
			if (dartWrap.TheEnemy.SR != null)
			{
				dartWrap.TheEnemy.SR.sortingOrder = dartWrap.TheEnemy.Idx;
			}
			dartWrap.transform.localRotation = this._wrap.transform.localRotation;
			dartWrap.TheEnemy.transform.localPosition = new Vector3(0f, base.transform.localPosition.y + this.DartStartPos.localPosition.y, base.transform.localPosition.z);
		}
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SekiroDart", false);
	}

	/// <summary>
	/// Jumps between darts land from 3 to 5.35 and pause 0.2 s. The last one (count 0) can land as
	/// low as 2.3 and pauses 1.5 s before AutoDoNextAction, so the next pick may fall in the
	/// near-attack band.
	/// </summary>
	public void EndDart()
	{
		float jumpAngle = UnityEngine.Random.Range(30f, 90f);
		float jumpYLoc = UnityEngine.Random.Range(3f, 5.35f);
		float delayAfter = 0.2f;
		if (this._dartJumpLeftCnt == 0)
		{
			jumpYLoc = UnityEngine.Random.Range(2.3f, 5.35f);
			delayAfter = 1.5f;
		}
		this.DoActJump(0.6f, jumpAngle, jumpYLoc, delayAfter);
	}

	/// <summary>
	/// Records current HP so OnHitNotDieDo can measure damage taken while charging. After
	/// NearAttackHoldDuration the attack fires, unless a Wood's CancelInvoke removes the timer
	/// first.
	/// </summary>
	public void DoActNearAttack()
	{
		this.ActState = Sekiro.EActState.NearAttack;
		this.NearAttackState = Sekiro.ENearAttackState.Ready;
		this._nearAttackOnHoldHP = this._hpCurrent;
		this.SAnimator.PlayAnimByName("NearAttackStart");
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SekiroNearAttackStart", false);
		GameObject fx = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetFXGOByName("FXEnemyThingsPools", "SekiroWei", MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
		if (fx != null)
		{
			fx.transform.position = base.transform.position;
			fx.SetActive(true);
		}
		base.Invoke("NearAttackDoEnd", this.NearAttackHoldDuration);
	}

	/// <summary>
	/// Leaving Ready here makes the attack immune to the damage interrupt from this point on.
	/// </summary>
	public void NearAttackDoEnd()
	{
		this.NearAttackState = Sekiro.ENearAttackState.DoAttack;
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SekiroNearAttackDoing", false);
		this.SAnimator.PlayAnimByName("NearAttackDoEnd");
		this.NearAttackBullet.SetActive(true);
	}

	public void StopNearAttackBullet()
	{
		this.NearAttackBullet.SetActive(false);
	}

	/// <summary>
	/// Switches off the attack object before branching: a RandomIdx(100) roll below 50 gives a fast
	/// jump, otherwise the boss vanishes into Wood.
	/// </summary>
	public void NearAttackAnimEnd()
	{
		this.StopNearAttackBullet();
		if (RandomUtil.RandomIdx(100, false) < 50)
		{
			this.RunFastJump();
			return;
		}
		this.DoActWood();
	}

	/// <summary>
	/// Ignored during fake death, so a damage interrupt cannot break that sequence. The boss hides,
	/// reappears 0.5 s later through ShowSelfAfterWood, and picks a new action 0.5 s after that.
	/// Stopping movement and the dash object here is what ends an interrupted dash.
	/// </summary>
	public void DoActWood()
	{
		if (this.ActState == Sekiro.EActState.FakeDeath)
		{
			return;
		}
		this.ActState = Sekiro.EActState.Wood;
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SekiroWood", false);
		MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayParticleByFullName("ParticleEnemyThingPools.SekiroWoodSmoke", base.transform.position);
		base.gameObject.SetActive(false);
		base.Invoke("ShowSelfAfterWood", 0.5f);
		this.BodyMovement.SetMoveSpeedMulti(0f);
		this.BodyMovement.StopMove();
		this.DashEnemyBullet.SetActive(false);
	}

	private void ShowSelfAfterWood()
	{
		// Reappears at a random angle 70 to 180 degrees further round and at a fresh random
		// height, so the next height-based choice changes.
		this._wrap.transform.Rotate(new Vector3(0f, 0f, UnityEngine.Random.Range(70f, 180f)));
		this.ComeAtSomeWhereY();
		base.gameObject.SetActive(true);
		MonoSingleton<GamePlayCtrl>.Instance.FXCtrlObj.PlayParticleByFullName("ParticleEnemyThingPools.SekiroSmoke", base.transform.position);
		base.Invoke("DoSomeActAfterWood", 0.5f);
	}

	private void DoSomeActAfterWood()
	{
		this.AutoDoNextAction();
	}

	/// <summary>
	/// Records HP for the dash interrupt and starts moving now. The speed ramp in OtherInUpdate
	/// begins only once RunInDash sets Running 0.7 s later. No code in this class ends a dash by
	/// itself; within it, a dash stops only through Wood, fake death or death.
	/// </summary>
	public void DoActDash()
	{
		this.ActState = Sekiro.EActState.Dash;
		this.DashState = Sekiro.EDashState.ActAnim;
		this._dashOnHoldHP = this._hpCurrent;
		this.SAnimator.PlayAnimByName("DashStart");
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SekiroDashStart", false);
		GameObject fx = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetFXGOByName("FXEnemyThingsPools", "SekiroWei", MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
		if (fx != null)
		{
			fx.transform.position = base.transform.position;
			fx.SetActive(true);
		}
		this.BodyMovement.StartMove();
		base.Invoke("RunInDash", 0.7f);
		this.DashEnemyBullet.SetActive(true);
	}

	public void RunInDash()
	{
		this.SAnimator.PlayAnimByName("DashAttacking");
		this.DashState = Sekiro.EDashState.Running;
		this.DashEnemyBullet.SetActive(true);
	}

	public void DoActPaper()
	{
		this.ActState = Sekiro.EActState.Paper;
		this.PaperState = Sekiro.EPaperState.ActAnim;
		// Zeroing the spawn time makes the first paper man appear as soon as the attack is
		// running.
		this._nextSpawnAt = 0f;
		this.SAnimator.PlayAnimByName("PaperStart");
	}

	public void RunPaperAttack()
	{
		this.PaperState = Sekiro.EPaperState.Running;
		// Sets the deadline that OtherInUpdate compares against Time.time to call EndPaper.
		this._paperEndAt = Time.time + this.PaperDuration;
		this.SAnimator.PlayAnimByName("PaperAttacking");
		this.PaperShootEff.SetActive(true);
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SekiroPaper", false);
	}

	private void SpawnPaperMan()
	{
		// Set up the same way as ThrowDart: fresh index and sorting order, the wrapper's rotation,
		// and the height of the boss plus the PaperStartPos offset.
		GameObject paperMan = UnityEngine.Object.Instantiate<GameObject>(this.PaperManTpl.gameObject, MonoSingleton<GamePlayCtrl>.Instance.EnemyParent.transform);
		paperMan.name = this.PaperManTpl.name;
		paperMan.gameObject.SetActive(true);
		EnemyWrapBase paperManWrap = paperMan.GetComponent<EnemyWrapBase>();
		if (paperManWrap != null)
		{
			paperManWrap.TheEnemy.gameObject.SetActive(true);
			paperManWrap.TheEnemy.Idx = IdxMgr.GetNextMonsterIdx();
			if (paperManWrap.TheEnemy.SR != null)
			{
				paperManWrap.TheEnemy.SR.sortingOrder = paperManWrap.TheEnemy.Idx;
			}
			paperManWrap.transform.localRotation = this._wrap.transform.localRotation;
			paperManWrap.TheEnemy.transform.localPosition = new Vector3(0f, base.transform.localPosition.y + this.PaperStartPos.localPosition.y, base.transform.localPosition.z);
		}
	}

	public void EndPaper()
	{
		this.PaperState = Sekiro.EPaperState.End;
		this.SAnimator.PlayAnimByName("PaperEnd");
		this.PaperShootEff.SetActive(false);
		// After a 2 s pause, DealAfterPaper uses a RandomIdx(100) roll below 50 for a fast jump,
		// and otherwise a Wood.
		base.Invoke("DealAfterPaper", 2f);
	}

	/// <summary>
	/// Runs 2 s after EndPaper.
	/// </summary>
	public void DealAfterPaper()
	{
		if (RandomUtil.RandomIdx(100, false) < 50)
		{
			this.RunFastJump();
			return;
		}
		this.DoActWood();
	}

	public void DoActFakeDeath()
	{
		this.ActState = Sekiro.EActState.FakeDeath;
		// Clearing the flag makes the fake death a one-time event.
		this._shouldFakeDeath = false;
		this.SAnimator.PlayAnimByName("FakeDeath");
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("HitToDie", true);
		SimpleAnimFX blood = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetBloodFXByName("BloodStyle01", MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
		if (blood != null)
		{
			blood.transform.position = base.transform.position;
		}
		// Clears every pending action, the jump's tweens too, before scheduling the rebirth, so
		// only the rebirth remains.
		base.CancelInvoke();
		this._wrap.transform.DOKill(false);
		base.transform.DOKill(false);
		// Greys the sprite and disables the collider while the boss plays dead. DoActRebirth
		// restores both.
		this.SR.material.color = new Color(0.25f, 0.25f, 0.25f);
		if (this._collider != null)
		{
			this._collider.enabled = false;
		}
		this.BodyMovement.SetMoveSpeedMulti(0f);
		this.BodyMovement.StopMove();
		// Switches off all three attack objects, so a paper, near or dash attack in progress stops
		// hurting.
		this.PaperShootEff.SetActive(false);
		this.NearAttackBullet.SetActive(false);
		this.DashEnemyBullet.SetActive(false);
		base.Invoke("DoActRebirth", 3f);
	}

	/// <summary>
	/// Moves the boss to State2, which changes the jump timing and angles in DealAfterJumpEnd.
	/// CancelInvoke runs before the only new timer, so a fast-jump chain starts 1.5 s after rebirth
	/// with nothing else pending.
	/// </summary>
	public void DoActRebirth()
	{
		this.ActState = Sekiro.EActState.Rebirth;
		this.LifeState = Sekiro.ELifeState.State2;
		this.SAnimator.PlayAnimByName("Idle");
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect("SekiroFS", false);
		GameObject fx = MonoSingleton<GamePlayCtrl>.Instance.PlayObjMgr.GetFXGOByName("FXEnemyThingsPools", "SekiroFs", MonoSingleton<GamePlayCtrl>.Instance.GamePlay.transform);
		if (fx != null)
		{
			fx.transform.position = base.transform.position;
			fx.SetActive(true);
		}
		base.CancelInvoke();
		this.SR.material.color = new Color(1f, 1f, 1f);
		if (this._collider != null)
		{
			this._collider.enabled = true;
		}
		base.Invoke("DoAfterRebirth", 1.5f);
	}

	public void DoAfterRebirth()
	{
		this.RunFastJump();
	}

	/// <summary>
	/// Read by OnHitNotDieDo and OtherInUpdate to decide which interrupts and per-frame work apply.
	/// </summary>
	public Sekiro.EActState ActState;

	public Sekiro.ELifeState LifeState;

	public EnemyWrapBase DartTpl;

	public Transform DartStartPos;

	/// <summary>
	/// HP that must be lost during the Ready phase of a near attack to cancel it into Wood.
	/// </summary>
	public int NearAttackShutdownHP = 400;

	public float NearAttackHoldDuration = 2f;

	public GameObject NearAttackBullet;

	/// <summary>
	/// Upper bound on the dash speed multiplier; the ramp stops once the value reaches or passes
	/// it.
	/// </summary>
	public float MaxDashMovMulti = 50f;

	public float DashMultiDelta = 0.8f;

	public GameObject DashEnemyBullet;

	/// <summary>
	/// HP that must be lost during a dash, from its start, to cancel it into Wood.
	/// </summary>
	public int DashShutdownHP = 300;

	public EnemyWrapBase PaperManTpl;

	public Transform PaperStartPos;

	public float PaperDuration = 5f;

	public GameObject PaperShootEff;

	private bool _shouldFakeDeath;

	/// <summary>
	/// Replaced in Start with a value from 0.5 to 0.7 when the fake death is armed.
	/// </summary>
	private float _loseHPPercentToFakeDeath = 0.7f;

	private int _fastJumpLeftCnt;

	private int _dartJumpLeftCnt;

	/// <summary>
	/// Reset to current HP by each near attack; the large initial value is only a starting point.
	/// </summary>
	private int _nearAttackOnHoldHP = 999999;

	private float _actionDelayOnLand;

	private Sekiro.ENearAttackState NearAttackState;

	private Sekiro.EDashState DashState;

	private int _dashOnHoldHP;

	private Sekiro.EPaperState PaperState;

	private float _nextSpawnAt;

	private float _paperEndAt;

	public enum EActState
	{
		Idle,
		Jump,
		Wood,
		Dart,
		Paper,
		NearAttack,
		Dash,
		FakeDeath,
		Rebirth
	}

	public enum ELifeState
	{
		State1,
		State2
	}

	public enum ENearAttackState
	{
		Ready,
		DoAttack
	}

	public enum EDashState
	{
		ActAnim,
		Running
	}

	public enum EPaperState
	{
		ActAnim,
		Running,
		End
	}
}
