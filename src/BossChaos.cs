using System;
using DG.Tweening;
using UnityEngine;

// Token: 0x02000027 RID: 39
public class BossChaos : EnemyBoss
{
	// Token: 0x060000C2 RID: 194 RVA: 0x000036CA File Offset: 0x000018CA
	protected override void Start()
	{
		base.Start();
		this.InitSlots();
		this.ActEnter();
		// Rotation is reset after the enter sequence is scheduled.
		this._wrap.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	// Token: 0x060000C3 RID: 195 RVA: 0x00003708 File Offset: 0x00001908
	public void InitSlots()
	{
		// There are 18 slots, 20 degrees apart (0, 20 … 340). 360 must divide evenly by the count
		// or the angles will not cover the full circle.
		int slotCount = 18;
		this.Slots = new BossChaos.Style1Slot[slotCount];
		for (int i = 0; i < slotCount; i++)
		{
			this.Slots[i] = new BossChaos.Style1Slot();
			this.Slots[i].Angle = i * (360 / slotCount);
			this.Slots[i].IsUsing = false;
		}
	}

	// Token: 0x060000C4 RID: 196 RVA: 0x00003768 File Offset: 0x00001968
	public BossChaos.Style1Slot FindNotUsingSlot()
	{
		int startIdx = RandomUtil.RandomIdx(this.Slots.Length, false);
		if (this.Slots[startIdx].IsUsing)
		{
			// The search goes forward from the random pick, then wraps to the start.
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
			// If every slot is in use, slot 0 is returned even though it is taken.
			return this.Slots[0];
		}
		return this.Slots[startIdx];
	}

	// Token: 0x060000C5 RID: 197 RVA: 0x00003804 File Offset: 0x00001A04
	public void ActEnter()
	{
		this.ActState = BossChaos.EActState.Enter;
		for (int i = 0; i < this.Leafs1.Length; i++)
		{
			// Each leaf drops over a random time of 0.5 to 1.5 times Leaf1EnterDuration, which is
			// 1 to 3 s with the default of 2.
			this.Leafs1[i].DOLocalMoveY(-4.5f, UnityEngine.Random.Range(this.Leaf1EnterDuration - 0.5f * this.Leaf1EnterDuration, this.Leaf1EnterDuration + 0.5f * this.Leaf1EnterDuration), false);
		}
		base.Invoke("DoFirstTentacle", this.FirstAttackDelay);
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

	// Token: 0x060000C6 RID: 198 RVA: 0x00003947 File Offset: 0x00001B47
	public void DoFirstClaw()
	{
		this.ActState = BossChaos.EActState.Style1;
		this.ClawC.StartClaw(ClawCtrl.EStyle.First, this.FirstClawsDuration);
	}

	// Token: 0x060000C7 RID: 199 RVA: 0x00003961 File Offset: 0x00001B61
	public void DoSecondClaw()
	{
		this.ClawC.StartClaw(ClawCtrl.EStyle.WithTentacle, this.SecondClawDuration);
	}

	// Token: 0x060000C8 RID: 200 RVA: 0x00003976 File Offset: 0x00001B76
	public void DoFirstTentacle()
	{
		this.ActState = BossChaos.EActState.Style1;
		this.TentacleC.StartTentacle(TentacleCtrl.EStyle.First, this.FirstTentacleDuration);
	}

	// Token: 0x060000C9 RID: 201 RVA: 0x00003990 File Offset: 0x00001B90
	public void DoSecondTentacle()
	{
		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BossChaosStyle1Part2", true);
		this.TentacleC.StartTentacle(TentacleCtrl.EStyle.WithClaw, this.SecondTentacleDuration);
	}

	// Token: 0x060000CA RID: 202 RVA: 0x000039B3 File Offset: 0x00001BB3
	public void ReleaseDefenseBall()
	{
		MonoSingleton<UICanvas>.Instance.CautionsCtrl.CheckAndShowTip("BossChaos_Ball", 1f);
		// Marking the tip as never shown again means it appears only in the first fight.
		UICautionsCtrl.SetCautionNeverShow("BossChaos_Ball");
		this.ProtectBall.ActEnter();
	}

	// Token: 0x060000CB RID: 203 RVA: 0x000039DE File Offset: 0x00001BDE
	public void ReleaseGreenSkull()
	{
		this.GreenSkullSpawner.SetActive(true);
	}

	// Token: 0x060000CC RID: 204 RVA: 0x000039EC File Offset: 0x00001BEC
	public void DoSummon1()
	{
		// Summon stops both attack controllers, because their second runs were given a
		// near-endless duration.
		this.ClawC.StopAll();
		this.TentacleC.StopAll();
		this.ProtectBall.ActGoBack();
		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BossChaosSummon1", true);
		this.Summon1.SetActive(true);
	}

	// Token: 0x060000CD RID: 205 RVA: 0x00003A3C File Offset: 0x00001C3C
	public void StartStyle2()
	{
		this.ActState = BossChaos.EActState.Style2;
		// The skull spawner is destroyed, not just disabled, so it cannot come back in this fight.
		UnityEngine.Object.Destroy(this.GreenSkullSpawner);
		for (int i = 0; i < this.LeafBalls.Length; i++)
		{
			this.LeafBalls[i].DOLocalMoveY(-3.8f, UnityEngine.Random.Range(this.LeafBallEnterDuration - 0.5f * this.LeafBallEnterDuration, this.LeafBallEnterDuration + 0.5f * this.LeafBallEnterDuration), false);
		}
		this.FloorStyle2.SetActive(true);
		this.ToHideFloor.SetActive(false);
		base.Invoke("DoStartStick", 2f);
		// Style 3 begins 9 s plus the stick spawn time after style 2 starts, 129 s with the
		// default of 120.
		base.Invoke("StartStyle3", 9f + this.StickSpawnDuration);
	}

	// Token: 0x060000CE RID: 206 RVA: 0x00003AF6 File Offset: 0x00001CF6
	public void DoStartStick()
	{
		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BossChaosStyle2", true);
		this.StickC.StartSpawn(this.StickSpawnDuration);
	}

	// Token: 0x060000CF RID: 207 RVA: 0x00003B14 File Offset: 0x00001D14
	public void StartStyle3()
	{
		this.ActState = BossChaos.EActState.Style3;
		// HP is replaced outright, whatever damage was dealt before.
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
			this.Leafs1[l].DOLocalMoveY(-9f, 2f, false);
		}
		for (int m = 0; m < this.LeafBalls.Length; m++)
		{
			this.LeafBalls[m].DOLocalMoveY(-9f, 2f, false);
		}
		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BossChaosStyle3", true);
	}

	// Token: 0x060000D0 RID: 208 RVA: 0x00003C11 File Offset: 0x00001E11
	public override void OnDead(Bullet bullet)
	{
		// The style 3 spawner is switched off before the base death logic runs.
		this.Style3Spawn.SetActive(false);
		base.OnDead(bullet);
	}

	// Token: 0x04000137 RID: 311
	public BossChaos.EActState ActState;

	// Token: 0x04000138 RID: 312
	public Transform[] Leafs1;

	// Token: 0x04000139 RID: 313
	public float Leaf1EnterDuration = 2f;

	// Token: 0x0400013A RID: 314
	public ClawCtrl ClawC;

	// Token: 0x0400013B RID: 315
	public TentacleCtrl TentacleC;

	// Token: 0x0400013C RID: 316
	public float FirstAttackDelay = 5f;

	// Token: 0x0400013D RID: 317
	public float FirstClawsDuration = 40f;

	// Token: 0x0400013E RID: 318
	public float SecondClawDuration = 9999f;

	// Token: 0x0400013F RID: 319
	public float FirstTentacleDuration = 40f;

	// Token: 0x04000140 RID: 320
	public float SecondTentacleDuration = 9999f;

	// Token: 0x04000141 RID: 321
	public ChaosProtectBall ProtectBall;

	// Token: 0x04000142 RID: 322
	public GameObject GreenSkullSpawner;

	// Token: 0x04000143 RID: 323
	public GameObject Summon1;

	// Token: 0x04000144 RID: 324
	public BossChaos.Style1Slot[] Slots;

	// Token: 0x04000145 RID: 325
	public float Step2FinalDuration = 20f;

	// Token: 0x04000146 RID: 326
	public float SummonDuration = 20f;

	// Token: 0x04000147 RID: 327
	public Transform[] LeafBalls;

	// Token: 0x04000148 RID: 328
	public GameObject FloorStyle2;

	// Token: 0x04000149 RID: 329
	public GameObject ToHideFloor;

	// Token: 0x0400014A RID: 330
	public float LeafBallEnterDuration = 3f;

	// Token: 0x0400014B RID: 331
	public StickCtrl StickC;

	// Token: 0x0400014C RID: 332
	public float StickSpawnDuration = 120f;

	// Token: 0x0400014D RID: 333
	public GameObject[] ToHideThings;

	// Token: 0x0400014E RID: 334
	public GameObject[] ToShowThings;

	// Token: 0x0400014F RID: 335
	public MeshRenderer[] ToDisableMesh;

	// Token: 0x04000150 RID: 336
	public GameObject Style3Spawn;

	// Token: 0x04000151 RID: 337
	public int FinalStyleHP = 12000;

	// Token: 0x02000028 RID: 40
	public enum EActState
	{
		// Token: 0x04000153 RID: 339
		Enter,
		// Token: 0x04000154 RID: 340
		Style1,
		// Token: 0x04000155 RID: 341
		Summon1,
		// Token: 0x04000156 RID: 342
		Style2,
		// Token: 0x04000157 RID: 343
		Summon2,
		// Token: 0x04000158 RID: 344
		Style3
	}

	// Token: 0x02000029 RID: 41
	public class Style1Slot
	{
		// Token: 0x04000159 RID: 345
		public int Angle;

		// Token: 0x0400015A RID: 346
		public bool IsUsing;
	}
}
