/*
 * Runs a lizard boss fight as a timed cycle of attacks. After a start delay it alternates head
 * bite attacks with a circling run, and each run is followed by a hidden pause. At each step it
 * switches which child attack object is active, and it moves between steps through Invoke calls
 * scheduled by method name. Enough damage during a head attack, or contact with the player, raises
 * a flag that Update consumes to end that attack. Start adjusts HP for the game mode and for past
 * kills, and dropping under half HP speeds the attacks up once.
 */
using UnityEngine;

public class BossLizard : EnemyBoss
{
	protected override void Start()
	{
		base.Start();
		// All three attack objects start hidden, and nothing shows until ActionStart fires after
		// StartActionDelay.
		this.HeadStyle1.gameObject.SetActive(false);
		this.HeadStyle2.gameObject.SetActive(false);
		this.CircleRun.gameObject.SetActive(false);
		// Invoke looks up the method by name, so renaming ActionStart or any other invoked method
		// breaks the cycle silently.
		base.Invoke("ActionStart", this.StartActionDelay);
		// The tip is scheduled to appear half a second after the first action begins.
		MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip("BossLizard", this.StartActionDelay + 0.5f);
		UICautionsCtrl.SetCautionNeverShow("BossLizard");
		// Hard arcade and endless BossP1Lv2 get the same boost: 8% more HP, truncated to int, and
		// 30 more damage needed to cut a head attack short. Example: HPMax 1000 becomes 1080.
		if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade && MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard)
		{
			this.HPMax += (int)(0.08f * this.HPMax);
			this._hpCurrent = this.HPMax;
			this.HeadStyle2ChangeDamage += 30;
		}
		if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2)
		{
			this.HPMax += (int)(0.08f * this.HPMax);
			this._hpCurrent = this.HPMax;
			this.HeadStyle2ChangeDamage += 30;
		}
		// With no recorded normal kill, HP is cut by 12%, applied after any boost above. Example:
		// 1080 loses (int)129.6 = 129 and ends at 951. _hpCurrent is reset each time so the fight
		// starts at full HP.
		if (GameStatistic.GetStatNumber(GameStatistic.EItem.BossLizardNormalKillCnt) == 0)
		{
			float reducePercent = 0.12f;
			this.HPMax -= (int)(reducePercent * this.HPMax);
			this._hpCurrent = this.HPMax;
			Debug.Log("Boss HP reduced:" + (int)(reducePercent * this.HPMax));
		}
	}

	public void ActionStart()
	{
		// The fight always opens with a head attack.
		this.ActHeadStyle2();
	}

	public void ActHeadStyle1()
	{
		this.ActState = BossLizard.EActState.HeadStyle1;
		// Records the HP at the start of the act, so OnHit can measure the damage taken within it.
		this._currActStartHP = this._hpCurrent;
		this.HeadStyle1.gameObject.SetActive(true);
		this.HeadStyle2.gameObject.SetActive(false);
		this.CircleRun.gameObject.SetActive(false);
	}

	public void ActHeadStyle2()
	{
		// Counts head attacks in a row. ActCircleRun resets it, and Style2ToNextAction reads it to
		// decide when a circle run comes.
		this._continouseStyle2Cnt++;
		this.ActState = BossLizard.EActState.HeadStyle2;
		this._currActStartHP = this._hpCurrent;
		this.HeadStyle1.gameObject.SetActive(false);
		this.HeadStyle2.gameObject.SetActive(true);
		this.CircleRun.gameObject.SetActive(false);
		this.HeadStyle2.StartAct();
	}

	public void ActCircleRun()
	{
		this._continouseStyle2Cnt = 0;
		this.ActState = BossLizard.EActState.CircleRun;
		Debug.Log("ActCircleRun");
		this._currActStartHP = this._hpCurrent;
		this.HeadStyle1.gameObject.SetActive(false);
		this.HeadStyle2.gameObject.SetActive(false);
		this.CircleRun.gameObject.SetActive(true);
		this.CircleRun.StartAct();
		// The run ends on a timer, not on damage. The hard-mode speed-up in OnHit shortens it by
		// 20%, so 25 s becomes 20 s.
		base.Invoke("StopActCircleRun", this.CircleRunActionDuration);
	}

	public void StopActCircleRun()
	{
		this.CircleRun.StopAct();
		// Waits GoNearDuration, the length of the CircleRun retreat tween, so the body has left
		// before ActHide deactivates the object.
		base.Invoke("ActHide", this.CircleRun.GoNearDuration);
	}

	public void ActHide()
	{
		this.ActState = BossLizard.EActState.Hide;
		this.HeadStyle1.gameObject.SetActive(false);
		this.HeadStyle2.gameObject.SetActive(false);
		this.CircleRun.gameObject.SetActive(false);
		// Random.Range with floats picks a pause between HideDurationMin and HideDurationMax, 2 to
		// 4 s by default. The cycle then restarts with a head attack.
		base.Invoke("ResumeFromHide", Random.Range(this.HideDurationMin, this.HideDurationMax));
	}

	public void ResumeFromHide()
	{
		this.ActHeadStyle2();
	}

	public override void OnTouchPlayer()
	{
		// Only sets a flag; the transition happens in Update.
		this._nextRunStyle2ToNextAction = true;
	}

	protected override void OnHit(Bullet bullet, Collider2D collision, bool DoOnHitPESE = true, bool useHitPercent = false, float hitPercent = 1f, bool cancelRecordBullet = false)
	{
		// Passes fixed values for the last three arguments, so the caller's useHitPercent,
		// hitPercent and cancelRecordBullet are ignored.
		base.OnHit(bullet, collision, DoOnHitPESE, false, 1f, false);
		if (!this.HasDead())
		{
			if (this.ActState == BossLizard.EActState.HeadStyle2)
			{
				// Example: with a start HP of 5000 and a threshold of 1030 on hard, the attack
				// ends once HP falls to 3970 or less during this act.
				if (this._currActStartHP - this._hpCurrent >= this.HeadStyle2ChangeDamage)
				{
					this._nextRunStyle2ToNextAction = true;
				}
			}
			// Integer division: with HPMax 951 the threshold is 475. Each branch first checks that
			// its spawn object is still inactive and then activates it, so the speed-ups are
			// applied only once per fight.
			if (this._hpCurrent < this.HPMax / 2)
			{
				if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade && MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Normal)
				{
					if (!this.HalfLifeNewSpawn.activeSelf)
					{
						this.HalfLifeNewSpawn.SetActive(true);
						// Example: a BiteInterval of 2 s becomes 1.6 s here, 1.44 s in the 0.72
						// branches and 1.54 s in the 0.77 branch.
						this.HeadStyle2.BiteInterval = 0.8f * this.HeadStyle2.BiteInterval;
						this.HeadStyle2.DoubleBiteInterval = 0.8f * this.HeadStyle2.DoubleBiteInterval;
						this.CircleRun.Rt.Speed = 1.2f * this.CircleRun.Rt.Speed;
					}
				}
				else if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade && MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard && !this.HalfLifeNewSpawnHard.activeSelf)
				{
					this.HalfLifeNewSpawnHard.SetActive(true);
					this.HeadStyle2.BiteInterval = 0.72f * this.HeadStyle2.BiteInterval;
					this.HeadStyle2.DoubleBiteInterval = 0.72f * this.HeadStyle2.DoubleBiteInterval;
					this.CircleRun.Rt.Speed = 1.4f * this.CircleRun.Rt.Speed;
					this.CircleRunActionDuration = 0.8f * this.CircleRunActionDuration;
				}
				// The game mode is either Arcade or Endless, so at most one of this block and the
				// arcade block above can apply.
				if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1)
				{
					if (!this.HalfLifeNewSpawn.activeSelf)
					{
						this.HalfLifeNewSpawn.SetActive(true);
						this.HeadStyle2.BiteInterval = 0.77f * this.HeadStyle2.BiteInterval;
						this.HeadStyle2.DoubleBiteInterval = 0.77f * this.HeadStyle2.DoubleBiteInterval;
						this.CircleRun.Rt.Speed = 1.3f * this.CircleRun.Rt.Speed;
					}
				}
				else if (MonoSingleton<GamePlayCtrl>.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless && MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.NextToGoType == EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2 && !this.HalfLifeNewSpawnHard.activeSelf)
				{
					this.HalfLifeNewSpawnHard.SetActive(true);
					this.HeadStyle2.BiteInterval = 0.72f * this.HeadStyle2.BiteInterval;
					this.HeadStyle2.DoubleBiteInterval = 0.72f * this.HeadStyle2.DoubleBiteInterval;
					this.CircleRun.Rt.Speed = 1.4f * this.CircleRun.Rt.Speed;
					this.CircleRunActionDuration = 0.8f * this.CircleRunActionDuration;
				}
			}
		}
	}

	public void Style2ToNextAction()
	{
		// Only a head attack is ended here, so a flag raised during a circle run or while hidden
		// is dropped.
		if (!this.HasDead() && this.ActState == BossLizard.EActState.HeadStyle2)
		{
			this.HeadStyle2.StopAct();
			// The count is 1 after the first head attack, so the second attack is always another
			// head attack. From the second on, a circle run comes when RandomIdx(4, false) returns
			// 0, and it is forced at the fourth attack in a row.
			if (this._continouseStyle2Cnt >= 2)
			{
				if (RandomUtil.RandomIdx(4, false) == 0 || this._continouseStyle2Cnt >= 4)
				{
					// The delay is the head retreat time plus 1 s, 2.2 s by default, so the head
					// is gone before the next act starts.
					base.Invoke("ActCircleRun", this.HeadStyle2.GoBackDuration + 1f);
				}
				else
				{
					base.Invoke("ActHeadStyle2", this.HeadStyle2.GoBackDuration + 1f);
				}
			}
			else
			{
				base.Invoke("ActHeadStyle2", this.HeadStyle2.GoBackDuration + 1f);
			}
		}
	}

	protected override void Update()
	{
		base.Update();
		// Handling the flag here rather than in OnHit or OnTouchPlayer means the transition runs
		// at most once per frame, even when several hits land together.
		if (this._nextRunStyle2ToNextAction)
		{
			if (!string.IsNullOrEmpty(this.SERoarHurt))
			{
				MonoSingleton<GamePlayCtrl>.Instance.SoundEffectOM.PlayCommonSoundEffect(this.SERoarHurt, false);
			}
			this._nextRunStyle2ToNextAction = false;
			this.Style2ToNextAction();
		}
	}

	public BossLizard.EActState ActState;

	public float StartActionDelay = 3f;

	public float HideDurationMin = 2f;

	public float HideDurationMax = 4f;

	public int HeadStyle1ChangeDamage = 1000;

	public int HeadStyle2ChangeDamage = 1000;

	public int CircleRunChangeDamge = 1000;

	public float CircleRunActionDuration = 25f;

	public BossLizardHeadStyle1 HeadStyle1;

	public BossLizardHeadStyle2 HeadStyle2;

	public BossLizardCircleRun CircleRun;

	public GameObject HalfLifeNewSpawn;

	public GameObject HalfLifeNewSpawnHard;

	public string SERoarHurt;

	/// <summary>
	/// Stays -1 until the first act records the HP.
	/// </summary>
	protected int _currActStartHP = -1;

	protected bool _nextRunStyle2ToNextAction;

	protected int _continouseStyle2Cnt;

	public enum EActState
	{
		HeadStyle1,
		HeadStyle2,
		CircleRun,
		Hide
	}
}
