/*
 * Runs the wolf boss as a state machine. Start schedules ActionStart by name, and OtherInUpdate
 * then moves between states each frame from position and time. Hits during a dash lead to a
 * knockback or a jump, a knockback leads to a circle run or a run-out, and a run-out parks the
 * boss at RunOutY before a dash or, past HP thresholds, a summon. Each action swaps the shared SR,
 * SAnimator and collider points to one of three sprite styles, and timed steps are chained with
 * Invoke by name, which OnTouchPlayer and OnDead cancel.
 */
using UnityEngine;
using DG.Tweening;

public class BossWolfKing : EnemyBoss
{
	public enum EActState
	{
		None,
		Start,
		Dash,
		RunCircle,
		KnockBack,
		Jump,
		RunOut,
		Summon
	}

	public enum EMoveStyle
	{
		None,
		DashFromOut,
		DashShort,
		LeftRightJumpAndDash,
		RunCircle,
		SummonLittleWolf,
		SummonQueen
	}

	public EActState ActState;
	public EMoveStyle MoveStyle;
	public float RunOutY = 9.5f;
	public float StartActionDelay = 4f;
	public float StartEndY = 5.8f;
	/// <summary>
	/// Target speed multiplier a dash accelerates to; Start scales it by difficulty and then
	/// subtracts 4. Example: 16 in Arcade Normal becomes 16 * 0.85 - 4 = 9.6.
	/// </summary>
	public float DashSpeedMulti = 16;
	/// <summary>
	/// Damage taken since _hpAnchor during a dash that must be reached before the dash is
	/// interrupted.
	/// </summary>
	public int DashValidDamage = 250;
	public float RunOutSpeedMulti = 8;
	public float JumpAirDuration = 0.3f;
	public float JumpLandDuration = 0.3f;
	public float KnockBackSpeedMulti = 5f;
	public float CircleRunSpeed = 5f;
	public float CircleRunDurationMin = 2.5f;
	public float CircleRunDurationMax = 4f;
	public float FirstSummonHPLosePercent = 0.3f;
	public float SecondSummonHPLosePercent = 0.6f;
	public float FirstSummonDuration = 15f;
	public float SecondSummonDuration = 20f;

	protected float _cameraShakeDuration = 0.2f;
	protected float _cameraShakeForce = 0.18f;

	/// <summary>
	/// Only DoActionDash reads this, to choose the dash's starting speed.
	/// </summary>
	public EActState LastAct;
	public EActState RunOutNextDo;
	/// <summary>
	/// Time after which a finished run-out starts its next action; it is set when the run-out
	/// begins, not when RunOutY is reached.
	/// </summary>
	protected float _nextActionDoAtTime;
	public Rotater CircleRunRotater;
	public EnemyWrapBoss TheWrap;
	public Movement TheMove;
	// 给 Dash 用，给 Jump 用
	public GameObject FaceCoreStyleGO;
	public GameObject LandscapeStyleGO;
	public GameObject GoBackStyleGO;
	/// <summary>
	/// Its points are overwritten from one of the three style polygons whenever the action changes.
	/// </summary>
	public PolygonCollider2D UsingPolygon;
	public PolygonCollider2D FaceCoreStylePolygon;
	public PolygonCollider2D LandscapeStylePolygon;
	public PolygonCollider2D GoBackStylePolygon;
	public Simple2DAnimator FaceCoreStyleAnimator;
	public Simple2DAnimator LandscapeStylenimator;
	public Simple2DAnimator GoBackStyleAnimator;
	protected float _startSpeed;
	protected float _hpLosePercentAnchor;
	/// <summary>
	/// HP snapshot taken when a dash or summon starts; OnHitNotDieDo measures damage from it.
	/// </summary>
	protected int _hpAnchor;
	/// <summary>
	/// Raised by each jump and reset by run-outs and knockbacks; at 3 or more, a dash hit always
	/// knocks back.
	/// </summary>
	protected int _continuousJumpCnt;
	/// <summary>
	/// The next jump's parameters, stored by DoActionJump and read by PlayJumpAirAnim.
	/// </summary>
	protected float _jumpNextDuration;
	protected float _jumpNextBackDistance;
	protected float _jumpNextSideAngle;
	protected EMoveStyle _jumpNextMoveStyle;
	/// <summary>
	/// Keeps extra jumps to one in a row: it is set when DoJumpAgain is scheduled, and the
	/// following landing clears it and dashes.
	/// </summary>
	private bool _hasJumpAgain = false;
	protected EActState _afterKnockBackAction;
	protected EActState _afterRunCircleAction;
	// for Summon
	protected int SummonIdx = 0;
	public GameObject FirstSummonGO;
	public GameObject SecondSummonGO;
	public GameObject SecondSummonHardGO;

	protected float _nextShakeTimeAt;
	protected float _nextStepSoundAt;

	protected override void Start ()
	{
		base.Start ();
		this._hpAnchor = this._hpCurrent;
		this._startSpeed = this.TheMove.VelocityValue;
		// The first action waits StartActionDelay seconds, and the caution tip shows half a second
		// before it.
		Invoke ("ActionStart", this.StartActionDelay);
		MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip ("BossWolfKing", this.StartActionDelay - 0.5f);
		// 每个地方不同步调调整
		if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Normal) {
				this.DashSpeedMulti *= 0.85f;
			} else if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard) {
				this.CircleRunSpeed *= 1.3f;
				// Example: HPMax 10000 becomes 10000 + 1000 = 11000, and HP is refilled to match.
				this.HPMax = this.HPMax + (int)(0.1f * this.HPMax);
				this._hpCurrent = this.HPMax;
			}
		} else if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless) {
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2) {
				this.CircleRunSpeed *= 1.3f;
				this.HPMax = this.HPMax + (int)(0.1f * this.HPMax);
				this._hpCurrent = this.HPMax;
			}
		}
		// Applies in every mode, after the difficulty scaling above.
		DashSpeedMulti = DashSpeedMulti - 4f;
		// Until a normal kill is recorded, the boss loses 15 percent of HPMax. Example: 11000
		// becomes 11000 - 1650 = 9350.
		if (GameStatistic.GetStatNumber (GameStatistic.EItem.BossWolfKingNormalKillCnt) == 0) {
			float reducePercent = 0.15f;
			this.HPMax = this.HPMax - (int)(reducePercent * this.HPMax);
			this._hpCurrent = this.HPMax;
			Debug.Log ("Boss HP reduced:" + (int)(reducePercent * this.HPMax));
		}

	}

	/// <summary>
	/// Empty and without a base call, so the base handling of bullet force hits is not run for this
	/// boss.
	/// </summary>
	protected override void OnBulletForceHitDo (Bullet bullet)
	{
	}

	public void ActionStart()
	{
		// OtherInUpdate keeps this state until the boss's local y falls to StartEndY, then dashes.
		this.ActState = EActState.Start;
		this.SAnimator = this.FaceCoreStyleAnimator;
		this.SAnimator.PlayAnimByName ("Walk");
	}

	public void ActionAfterStart()
	{
		DoActionDash ();
	}

	public void DoActionDash()
	{
		this.FaceCoreStyleGO.SetActive (true);
		this.LandscapeStyleGO.SetActive (false);
		this.GoBackStyleGO.SetActive (false);
		this.UsingPolygon.points = this.FaceCoreStylePolygon.points;

		// Any dash restores the face-core style, whatever style the previous action used.
		this.ActState = EActState.Dash;
		// LastAct still holds the previous action for the RunCircle check below, and is set to
		// Dash after it.
		this.SR = this.FaceCoreStyleAnimator.SR;
		this.SAnimator = this.FaceCoreStyleAnimator;
		this.SAnimator.PlayAnimByName ("Run");
		this.SR.transform.DOLocalRotate (Vector3.zero, 0.2f);
		// Resets the damage count, so only hits taken during this dash can interrupt it.
		this._hpAnchor = this._hpCurrent;
		if (this.LastAct == EActState.RunCircle) {
			this.BodyMovement.SetMoveSpeedMulti (1f);
		} else {
			// The start speed is 1 after a circle run and DashSpeedMulti * 0.2 otherwise;
			// OtherInUpdate then adds 0.6 per frame while it is below the target. Example: 1.92
			// reaches 9.72 after 13 frames, against a target of 9.6.
			this.BodyMovement.SetMoveSpeedMulti(this.DashSpeedMulti * 0.2f);
		}
		this.LastAct = this.ActState;
		this.TheMove.Direction = new Vector2 (0f, -1f);
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect ("BossWolfKingDash");
	}

	public void DoRunOut(float stayOutDuration = 1f, EActState nextAction = EActState.Dash)
	{
		this.ActState = EActState.RunOut;
		this.UsingPolygon.points = this.GoBackStylePolygon.points;
		this.SR = this.GoBackStyleAnimator.SR;
		this.SAnimator = this.GoBackStyleAnimator;
		this.SAnimator.PlayAnimByName ("Run");
		this.SR.transform.DOLocalRotate (new Vector3(0f, 0f, 180f), 0.2f);
		this.TheMove.Direction = new Vector2 (0f, 1f);
		this.BodyMovement.SetMoveSpeedMulti(this.RunOutSpeedMulti);
		this._continuousJumpCnt = 0;
		this._nextActionDoAtTime = Time.time + stayOutDuration;
		this.RunOutNextDo = nextAction;
	}

	public void AfterRunOutDo()
	{
		if (this.RunOutNextDo == EActState.Dash) {
			// Spins the wrap to a random angle, so the next dash comes from a new direction around
			// the wrap's origin.
			this.TheWrap.transform.Rotate (new Vector3 (0f, 0f, Random.Range (0f, 360f)));
			DoActionDash ();
		} else if (this.RunOutNextDo == EActState.Summon) {
			DoActionSummon ();
		}
	}

	public void DoRunOutAuto()
	{
		// The first call sets up a dash. If a summon threshold is met, the second call overwrites
		// RunOutNextDo with Summon and restarts the timer. Example: 65 percent lost with no summon
		// yet matches the first branch, and DoActionSummon then picks the second-summon objects,
		// because it tests the higher threshold first.
		DoRunOut (1.5f, EActState.Dash);

		// 发射小弟或者女王
		if (GetLoseHPPercent() >= FirstSummonHPLosePercent && SummonIdx == 0) {
			DoRunOut (1.5f, EActState.Summon);
		} else if (GetLoseHPPercent() >= SecondSummonHPLosePercent && SummonIdx <= 1) {
			DoRunOut (1.5f, EActState.Summon);
		}
	}

	public void DoActionJump(float duration, float backDistance, float sideAngle, EMoveStyle moveStyle)
	{
		this.UsingPolygon.points = this.FaceCoreStylePolygon.points;
		this.ActState = EActState.Jump;
		this.LastAct = this.ActState;
		this.SR = this.FaceCoreStyleAnimator.SR;
		this.SAnimator = this.FaceCoreStyleAnimator;
		this.SAnimator.PlayAnimByName ("JumpStart");
		this.SR.transform.localScale = new Vector3 (1f, 1f, 1f);
		this.SR.transform.localEulerAngles = Vector3.zero;
		this._continuousJumpCnt++;
		// Ground movement stops; the jump's motion comes only from the tweens in PlayJumpAirAnim.
		this.BodyMovement.SetMoveSpeedMulti (0f);
		this._jumpNextDuration = duration;
		this._jumpNextBackDistance = backDistance;
		this._jumpNextSideAngle = sideAngle;
		this._jumpNextMoveStyle = moveStyle;
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect ("BossWolfKingJump");
	}

	public void PlayJumpAirAnim()
	{
		this.SAnimator.PlayAnimByName ("JumpAir");
		if (this._jumpNextBackDistance > 0f) {
			// Moves the boss up its local y by the back distance over the jump duration.
			this.transform.DOLocalMoveY (this.transform.localPosition.y + this._jumpNextBackDistance, this._jumpNextDuration);
		}
		if (this._jumpNextSideAngle > 0f) {
			// The turn grows by 5 degrees per unit below RunOutY. Example: sideAngle 60 at y = 3.5
			// with RunOutY 9.5 gives 60 + 5 * 6 = 90 degrees, applied to the wrap in a random
			// direction.
			float minusAngle = this._jumpNextSideAngle + 5f * (this.RunOutY - this.transform.localPosition.y);
			float sign = 1f;
			if (RandomUtil.RandomIdx (1, true) == 0) {
				sign = -1f;
			}
			this.TheWrap.transform.DORotate(new Vector3(0f, 0f, this.TheWrap.transform.eulerAngles.z + sign * minusAngle), this._jumpNextDuration);
		}
		Invoke ("OnJumpLand", this._jumpNextDuration);
	}

	public void OnJumpLand()
	{
		this.SAnimator.PlayAnimByName ("JumpLand");
		// In Endless BossP1Lv1 and in Arcade difficulties other than Hard the landing always leads
		// to a short dash; Endless BossP1Lv2 and Arcade Hard may insert one extra jump first.
		if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless) {
			if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1) {
				this._hasJumpAgain = false;
				Invoke ("DoMoveDashShort", this.JumpLandDuration);
			} else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2) {
				if (!this._hasJumpAgain) {
					if (RandomUtil.RandomIdx (10, false) < 5) {
						this._hasJumpAgain = true;
						Invoke ("DoJumpAgain", this.JumpLandDuration);
					} else {
						this._hasJumpAgain = false;
						Invoke ("DoMoveDashShort", this.JumpLandDuration);
					}
				} else {
					this._hasJumpAgain = false;
					Invoke ("DoMoveDashShort", this.JumpLandDuration);
				}
			}
		} else if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {
			if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard) {
				if (!this._hasJumpAgain) {
					if (RandomUtil.RandomIdx (10, false) < 4) {
						this._hasJumpAgain = true;
						Invoke ("DoJumpAgain", this.JumpLandDuration);
					} else {
						this._hasJumpAgain = false;
						Invoke ("DoMoveDashShort", this.JumpLandDuration);
					}
				} else {
					this._hasJumpAgain = false;
					Invoke ("DoMoveDashShort", this.JumpLandDuration);
				}
			} else {
				this._hasJumpAgain = false;
				Invoke ("DoMoveDashShort", this.JumpLandDuration);
			}
		}
	}

	public void DoJumpAgain()
	{
		// A shorter hop: with JumpAirDuration 0.3 it lasts 0.18 seconds and moves back 0.2.
		DoActionJump (this.JumpAirDuration * 0.6f, 0.2f, Random.Range (40f, 90f), EMoveStyle.None);
	}

	public void OnJumpLandEnd()
	{
	}

	public void DoActionKnockBack(EActState nextAction)
	{
		this.UsingPolygon.points = this.FaceCoreStylePolygon.points;
		this.ActState = EActState.KnockBack;
		this.LastAct = this.ActState;
		this.SR = this.FaceCoreStyleAnimator.SR;
		this.SAnimator = this.FaceCoreStyleAnimator;
		this.SAnimator.PlayAnimByName ("KnockBack");
		this.SR.transform.localScale = new Vector3 (1f, 1f, 1f);
		this.SR.transform.localEulerAngles = Vector3.zero;
		this._continuousJumpCnt = 0;
		this._afterKnockBackAction = nextAction;
		this.TheMove.Direction = new Vector2 (0f, 1f);
		this.BodyMovement.SetMoveSpeedMulti (this.KnockBackSpeedMulti);
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect ("BossWolfKingHitBad");
	}

	public void DoAfterKnockBack()
	{
		if (this._afterKnockBackAction == EActState.RunOut) {
			DoRunOutAuto ();
		} else if (this._afterKnockBackAction == EActState.RunCircle) {
			DoActionRunCircleAuto ();
		}
	}

	public void DoActionKnockBackAuto()
	{
		// The circle run is possible only between y 3.25 and 5.1 inclusive; elsewhere the
		// knockback always ends in a run-out.
		if (this.transform.localPosition.y >= 3.25 && this.transform.localPosition.y <= 5.1) {
			if (RandomUtil.RandomIdx (10, false) <= 7) {
				DoActionKnockBack (EActState.RunCircle);
			} else {
				DoActionKnockBack (EActState.RunOut);
			}
		} else {
			DoActionKnockBack (EActState.RunOut);
		}
	}

	public float GetCircleRunSpeed()
	{
		return this.CircleRunSpeed;
	}

	public void DoActionRunCircle(float runDuration, EActState afterRun)
	{
		this.UsingPolygon.points = this.LandscapeStylePolygon.points;
		this.ActState = EActState.RunCircle;
		this.LastAct = this.ActState;
		this.SR = this.FaceCoreStyleAnimator.SR;
		this.SAnimator = this.FaceCoreStyleAnimator;
		this.SAnimator.PlayAnimByName ("Run");
		this.SR.transform.localScale = new Vector3 (1f, 1f, 1f);
		float clockwiseSign = 1f;

		if (RandomUtil.RandomIdx (1, true) == 0) {
			clockwiseSign = -1f;
		}
		this.SR.transform.DOLocalRotate (new Vector3 (0f, 0f, 90f * clockwiseSign), 0.2f);
		this.transform.localPosition += new Vector3 (0f, -1.2f, 0f);
		this.BodyMovement.SetMoveSpeedMulti (0f);
		this._afterRunCircleAction = afterRun;
		// The rotater's sign is the opposite of the sprite's turn, so the wolf runs in the
		// direction it faces.
		this.CircleRunRotater.Speed = this.GetCircleRunSpeed () * clockwiseSign * (-1f);
		this.CircleRunRotater.State = Rotater.EState.Running;
		Invoke ("OnCircleRunFinish", runDuration);
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect ("BossWolfKingCircleRun");
	}


	public void OnCircleRunFinish()
	{
		this.CircleRunRotater.State = Rotater.EState.Idle;
		if (this._afterRunCircleAction == EActState.RunOut) {
			this.transform.localPosition += new Vector3 (0f, 0.5f, 0f);
			DoRunOutAuto ();
		} else if (this._afterRunCircleAction == EActState.Dash) {
			this.transform.localPosition += new Vector3 (0f, 1.2f, 0f);
			DoActionDash ();
		}
	}

	public void DoActionRunCircleAuto()
	{
		EActState afterRun = EActState.Dash;
		// Otherwise the circle run ends in a dash.
		if (RandomUtil.RandomIdx (100, true) <= 40) {
			afterRun = EActState.RunOut;
		}
		DoActionRunCircle (Random.Range (this.CircleRunDurationMin, this.CircleRunDurationMax), afterRun);
	}

	public void DoActionSummon()
	{
		this.UsingPolygon.points = this.FaceCoreStylePolygon.points;
		this.ActState = EActState.Summon;
		this.LastAct = this.ActState;
		this.SR = this.FaceCoreStyleAnimator.SR;
		this.SAnimator = this.FaceCoreStyleAnimator;
		this.SR.transform.localScale = new Vector3 (1f, 1f, 1f);
		this.SR.transform.localEulerAngles = Vector3.zero;
		this._hpAnchor = this._hpCurrent;
		this.transform.localPosition = new Vector3 (0f, 99f, 0f);
		if (this.SummonIdx == 0) {
			Invoke ("DoSummonFinish", this.FirstSummonDuration);
		} else if (this.SummonIdx == 1) {
			Invoke ("DoSummonFinish", this.SecondSummonDuration);
		}
		// The higher threshold is tested first, so a boss past both thresholds gets the second
		// summon's objects even on its first summon; after that the caution tip is turned off for
		// good.
		if (GetLoseHPPercent() >= SecondSummonHPLosePercent) {
			if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {
				if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Normal) {
					SecondSummonGO.SetActive (true);
				} else if (MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard) {
					SecondSummonHardGO.SetActive (true);
				}
			} else if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless) {
				if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1) {
					SecondSummonGO.SetActive (true);
				} else if (MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2) {
					SecondSummonHardGO.SetActive (true);
				}
			}
			UICautionsCtrl.SetCautionNeverShow ("BossWolfKing");
		} else if (GetLoseHPPercent() >= FirstSummonHPLosePercent) {
			this.FirstSummonGO.SetActive (true);
		}
		SummonIdx++;
		MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect ("BossWolfKingSummon");
	}

	public void DoSummonFinish()
	{
		// Brings the boss back at RunOutY and dashes from there.
		this.transform.localPosition = new Vector3 (0f, this.RunOutY, 0f);
		DoActionDash ();
	}

	public void DoMoveDashFromOut()
	{
		this._hpAnchor = this._hpCurrent;
		this.MoveStyle = EMoveStyle.DashFromOut;
		DoActionDash ();
	}

	public void DoMoveDashShort()
	{
		this._hpAnchor = this._hpCurrent;
		this.MoveStyle = EMoveStyle.DashShort;
		DoActionDash ();
	}

	public void DoMoveLeftRightJumpAndDash()
	{
	}

	protected override void OnHitNotDieDo (Bullet bullet)
	{
		// Only dashes react. Once damage since _hpAnchor reaches DashValidDamage, the boss either
		// knocks back (chosen at random, or forced after 3 jumps) or jumps. During a jump the
		// state is Jump, so further hits wait for the next dash.
		int deltaDamadeHP = this._hpAnchor - this._hpCurrent;
		Debug.Log ("deltaHP = "  + deltaDamadeHP+ ", ActState = " + this.ActState);
		if (this.ActState == EActState.Dash) {
			if (deltaDamadeHP >= DashValidDamage) {
				if (RandomUtil.RandomIdx (2, true) == 0 || this._continuousJumpCnt >= 3) {
					this.DoActionKnockBackAuto ();
				} else {
					float minJumpDist = 0f;
					if (this.transform.localPosition.y <= 3.3f) {
						// Sets a minimum back distance so that the jump ends at a y of at least
						// 4.2. Example: y = 3.0 gives a range from 1.2 to 1.5.
						minJumpDist = 4.2f - this.transform.localPosition.y;
					}
					DoActionJump (this.JumpAirDuration, Random.Range(minJumpDist, 1.5f), Random.Range (40f, 90f), EMoveStyle.None);
				}
			}
		}
	}

	protected override void OtherInUpdate ()
	{
		base.OtherInUpdate ();
		// A dead boss stops all per-frame state handling, shaking and step sounds.
		if (HasDead ()) {
			return;
		}
		if (this.ActState == EActState.Start) {
			if (this.transform.localPosition.y <= this.StartEndY) {
				ActionAfterStart ();
			}
		} else if (this.ActState == EActState.Dash) {
			if (this.BodyMovement.GetMoveSpeedMulti () < this.DashSpeedMulti) {
				this.BodyMovement.SetMoveSpeedMulti (this.BodyMovement.GetMoveSpeedMulti() + 0.6f);
			}
		} else if (this.ActState == EActState.RunOut) {
			// The boss stops on reaching RunOutY but waits there until _nextActionDoAtTime, which
			// may already have passed.
			if (this.transform.localPosition.y >= this.RunOutY) {
				this.BodyMovement.SetMoveSpeedMulti (0f);
				if (Time.time >= this._nextActionDoAtTime) {
					AfterRunOutDo ();
				}
			}
		}

		// While the wolf is dashing, circling or running out, the camera shakes once every
		// _cameraShakeDuration and a step sound plays every 0.15 to 0.25 seconds.
		if (Time.time >= this._nextShakeTimeAt) {
			if (this.ActState == EActState.Dash || this.ActState == EActState.RunCircle
				|| this.ActState == EActState.RunOut) {
				this._nextShakeTimeAt = Time.time + _cameraShakeDuration;
				Camera.main.DOShakePosition (_cameraShakeDuration, _cameraShakeForce, 10, 90, true);
			}
		}
		if (Time.time >= _nextStepSoundAt) {
			if (this.ActState == EActState.Dash || this.ActState == EActState.RunCircle
				|| this.ActState == EActState.RunOut) {
				this._nextStepSoundAt = Time.time + Random.Range (0.15f, 0.25f);
				MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect ("BossWolfKingStep", true);
			}
		}
	}

	public override void OnTouchPlayer ()
	{
		// A circle run or jump is cut off: its rotater stops and its pending finish, landing and
		// what follows a landing are dropped. ResumeMovement is called by name; the wolf then runs out.
		this.CircleRunRotater.State = Rotater.EState.Idle;
		this.CancelInvoke ("OnCircleRunFinish");
		this.CancelInvoke ("OnJumpLand");
		this.CancelInvoke ("DoMoveDashShort");
		this.CancelInvoke ("DoJumpAgain");
		Invoke ("ResumeMovement", 0.1f);
		DoRunOutAuto ();
	}

	public override void OnDead (Bullet bullet)
	{
		base.OnDead (bullet);

		this.CircleRunRotater.State = Rotater.EState.Idle;
		// Clears every pending Invoke on this behaviour, so no scheduled step can restart the boss
		// after death.
		this.CancelInvoke ();
	}
}
