/*
 * Runs the boss fight as a fixed timeline. Start builds the angle slots and calls ActEnter, which
 * drops the leaves into place and schedules each phase method by name through Invoke, with delays
 * computed from the inspector durations. The scheduled methods start and combine claw and tentacle
 * attacks, release the defence ball and skull spawner, and then halt the attacks for a summon.
 * After that, StartStyle2 runs the stick phase and schedules StartStyle3, which resets HP and
 * swaps the visible scenery. ActState records the current phase, and the methods here move from
 * phase to phase only through these timers.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class BossChaos : EnemyBoss
{
	protected override void Start()
	{
		base.Start();
		this.InitSlots();
		this.ActEnter();
		// Clears any rotation on the inherited _wrap once the entry schedule is set.
		this._wrap.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Builds 18 slots spaced 360 / 18 = 20 degrees apart, so slot i sits at 20 * i degrees, from 0
	/// up to 340. The step uses integer division, so a count that did not divide 360 would round
	/// the spacing down.
	/// </summary>
	public void InitSlots()
	{
		int slotCount = 18;
		this.Slots = new BossChaos.Style1Slot[slotCount];
		for (int i = 0; i < slotCount; i++)
		{
			this.Slots[i] = new BossChaos.Style1Slot();
			this.Slots[i].Angle = i * (360 / slotCount);
			this.Slots[i].IsUsing = false;
		}
	}

	/// <summary>
	/// Picks a random slot and returns it if it is free. Otherwise it scans forward from that slot
	/// to the end, then again from index 0. For example, if the start is 16 and slots 16 and 17 are
	/// taken but slot 3 is free, it returns slot 3. It does not set IsUsing, so the caller must
	/// mark the slot it takes.
	/// </summary>
	public BossChaos.Style1Slot FindNotUsingSlot()
	{
		int startIdx = RandomUtil.RandomIdx(this.Slots.Length, false);
		if (this.Slots[startIdx].IsUsing)
		{
			for (int i = startIdx; i < this.Slots.Length; i++)
			{
				if (!this.Slots[i].IsUsing)
				{
					return this.Slots[i];
				}
			}
			for (int j = 0; j < this.Slots.Length; j++)
			{
				if (!this.Slots[j].IsUsing)
				{
					return this.Slots[j];
				}
			}
			// Every slot is taken, so slot 0 is returned even though it is already in use.
			return this.Slots[0];
		}
		return this.Slots[startIdx];
	}

	public void ActEnter()
	{
		this.ActState = BossChaos.EActState.Enter;
		for (int i = 0; i < this.Leafs1.Length; i++)
		{
			// Each leaf gets a random duration between half and one and a half times
			// Leaf1EnterDuration; the default 2 gives 1 to 3 seconds, so the leaves arrive
			// staggered.
			this.Leafs1[i].DOLocalMoveY(-4.5f, UnityEngine.Random.Range(this.Leaf1EnterDuration - 0.5f * this.Leaf1EnterDuration, this.Leaf1EnterDuration + 0.5f * this.Leaf1EnterDuration), false);
		}
		// The phases are scheduled by method name, so renaming any of these methods quietly drops
		// that step from the fight.
		base.Invoke("DoFirstTentacle", this.FirstAttackDelay);
		// With the defaults the first claw starts at 5 + 40 + 9 = 54 seconds, while the first
		// tentacle attack is still running.
		base.Invoke("DoFirstClaw", this.FirstAttackDelay + this.FirstTentacleDuration + 9f);
		// The schedule is fixed when the boss enters. With the defaults firstAttacksTotal is 85, so
		// the second tentacle comes at 78, the second claw at 95, the ball at 96, the skull at 97,
		// summon at 115 and style 2 at 135. Changing a duration moves every later step.
		float firstAttacksTotal = this.FirstAttackDelay + this.FirstClawsDuration + this.FirstTentacleDuration;
		base.Invoke("DoSecondTentacle", firstAttacksTotal - 7f);
		base.Invoke("ReleaseDefenseBall", firstAttacksTotal + 11f);
		base.Invoke("DoSecondClaw", firstAttacksTotal + 10f);
		base.Invoke("ReleaseGreenSkull", firstAttacksTotal + 12f);
		base.Invoke("DoSummon1", firstAttacksTotal + 10f + this.Step2FinalDuration);
		base.Invoke("StartStyle2", firstAttacksTotal + 10f + this.Step2FinalDuration + this.SummonDuration);
	}

	public void DoFirstClaw()
	{
		this.ActState = BossChaos.EActState.Style1;
		this.ClawC.StartClaw(ClawCtrl.EStyle.First, this.FirstClawsDuration);
	}

	public void DoSecondClaw()
	{
		this.ClawC.StartClaw(ClawCtrl.EStyle.WithTentacle, this.SecondClawDuration);
	}

	public void DoFirstTentacle()
	{
		this.ActState = BossChaos.EActState.Style1;
		this.TentacleC.StartTentacle(TentacleCtrl.EStyle.First, this.FirstTentacleDuration);
	}

	public void DoSecondTentacle()
	{
		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BossChaosStyle1Part2", true);
		this.TentacleC.StartTentacle(TentacleCtrl.EStyle.WithClaw, this.SecondTentacleDuration);
	}

	public void ReleaseDefenseBall()
	{
		MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip("BossChaos_Ball", 1f);
		// The tip is shown first and then marked never to show again, so it appears at most once.
		UICautionsCtrl.SetCautionNeverShow("BossChaos_Ball");
		this.ProtectBall.ActEnter();
	}

	public void ReleaseGreenSkull()
	{
		this.GreenSkullSpawner.SetActive(true);
	}

	public void DoSummon1()
	{
		// Both attack controllers must be stopped here, because the second claw and tentacle were
		// started with a 9999-second duration.
		this.ClawC.StopAll();
		this.TentacleC.StopAll();
		this.ProtectBall.ActGoBack();
		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BossChaosSummon1", true);
		this.Summon1.SetActive(true);
	}

	public void StartStyle2()
	{
		this.ActState = BossChaos.EActState.Style2;
		// The skull spawner is destroyed rather than deactivated, so it cannot be turned back on
		// later.
		UnityEngine.Object.Destroy(this.GreenSkullSpawner);
		for (int i = 0; i < this.LeafBalls.Length; i++)
		{
			// Leaf balls get a random 1.5 to 4.5 seconds with the default LeafBallEnterDuration of
			// 3.
			this.LeafBalls[i].DOLocalMoveY(-3.8f, UnityEngine.Random.Range(this.LeafBallEnterDuration - 0.5f * this.LeafBallEnterDuration, this.LeafBallEnterDuration + 0.5f * this.LeafBallEnterDuration), false);
		}
		this.FloorStyle2.SetActive(true);
		this.ToHideFloor.SetActive(false);
		// The sticks start 2 seconds into style 2. Style 3 follows 9 + 120 = 129 seconds after
		// style 2 begins, which is 7 seconds after the stick spawning time ends.
		base.Invoke("DoStartStick", 2f);
		base.Invoke("StartStyle3", 9f + this.StickSpawnDuration);
	}

	public void DoStartStick()
	{
		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BossChaosStyle2", true);
		this.StickC.StartSpawn(this.StickSpawnDuration);
	}

	public void StartStyle3()
	{
		this.ActState = BossChaos.EActState.Style3;
		// HP is overwritten directly for the final phase, to 12000 by default, whatever damage was
		// taken before.
		this._hpCurrent = this.FinalStyleHP;
		for (int i = 0; i < this.ToHideThings.Length; i++)
		{
			this.ToHideThings[i].SetActive(false);
		}
		for (int j = 0; j < this.ToShowThings.Length; j++)
		{
			this.ToShowThings[j].SetActive(true);
		}
		for (int k = 0; k < this.ToDisableMesh.Length; k++)
		{
			this.ToDisableMesh[k].enabled = false;
		}
		for (int l = 0; l < this.Leafs1.Length; l++)
		{
			// Leaves and leaf balls all sink to local y -9 over 2 seconds, clearing them out of
			// the final phase.
			this.Leafs1[l].DOLocalMoveY(-9f, 2f, false);
		}
		for (int m = 0; m < this.LeafBalls.Length; m++)
		{
			this.LeafBalls[m].DOLocalMoveY(-9f, 2f, false);
		}
		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BossChaosStyle3", true);
	}

	public override void OnDead(Bullet bullet)
	{
		// Style3Spawn is switched off before the base death handling runs.
		this.Style3Spawn.SetActive(false);
		base.OnDead(bullet);
	}

	/// <summary>
	/// Set by ActEnter, DoFirstClaw, DoFirstTentacle, StartStyle2 and StartStyle3 as the timeline
	/// advances.
	/// </summary>
	public BossChaos.EActState ActState;

	public Transform[] Leafs1;

	public float Leaf1EnterDuration = 2f;

	public ClawCtrl ClawC;

	public TentacleCtrl TentacleC;

	public float FirstAttackDelay = 5f;

	public float FirstClawsDuration = 40f;

	/// <summary>
	/// 9999 seconds keeps the second claw attack running until DoSummon1 stops it.
	/// </summary>
	public float SecondClawDuration = 9999f;

	public float FirstTentacleDuration = 40f;

	public float SecondTentacleDuration = 9999f;

	public ChaosProtectBall ProtectBall;

	public GameObject GreenSkullSpawner;

	public GameObject Summon1;

	/// <summary>
	/// Filled by InitSlots in Start and searched by FindNotUsingSlot.
	/// </summary>
	public BossChaos.Style1Slot[] Slots;

	public float Step2FinalDuration = 20f;

	public float SummonDuration = 20f;

	public Transform[] LeafBalls;

	public GameObject FloorStyle2;

	public GameObject ToHideFloor;

	public float LeafBallEnterDuration = 3f;

	public StickCtrl StickC;

	public float StickSpawnDuration = 120f;

	public GameObject[] ToHideThings;

	public GameObject[] ToShowThings;

	public MeshRenderer[] ToDisableMesh;

	public GameObject Style3Spawn;

	public int FinalStyleHP = 12000;

	public enum EActState
	{
		Enter,
		Style1,
		Summon1,
		Style2,
		Summon2,
		Style3
	}

	/// <summary>
	/// One attack position around the boss: an angle in degrees and a flag showing whether it is
	/// taken.
	/// </summary>
	public class Style1Slot
	{
		public int Angle;

		public bool IsUsing;
	}
}
