using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 6: the player's gun against the enemies, the enemies against the player.</summary>
public class CombatTests
{
	[Fact]
	public void RifleHitsTakeTheirDamageUntilTheEnemyDiesAndPaysItsStar()
	{
		Enemy enemy = FirstMissionEnemy();
		List<int> hp = new List<int> { enemy.GetHpCurrent() };
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() =>
		{
			if (enemy.GetHpCurrent() != hp.Last())
			{
				hp.Add(enemy.GetHpCurrent());
			}
			return enemy.HasDead();
		}, 8));

		Assert.Equal("100 65 30 0", string.Join(" ", hp));
		Assert.Equal(Enemy.EState.Dead, enemy.State);
		Assert.Equal(1, Round.Play.MissionMode.CurrMission.StarGotInRuntime);
		Assert.Equal(1, Round.Play.RuntimeStat.GetInCache(GameStatistic.EItem.KillNum));
		Assert.Equal(3, (int)Round.Play.Player.CurrentHP);
		Round.NoExceptions();
	}

	[Fact]
	public void EnemiesReachingAPlayerWhoDoesNotFireTakeAnHPEachUntilTheRoundIsOver()
	{
		Round.Arcade();
		GuardPlayer player = Round.Play.Player;
		Assert.True(Round.Until(() => player.CurrentHP < 3, 15));
		Assert.Equal("2 / 3", UICanvas.Instance.PanelGamePlay.HPArea.HPText.text);
		Assert.True(player.IsOnDamageProtection);
		player.OnHit((Enemy)null, false); // a second hit inside the protection does nothing
		Assert.Equal(2, (int)player.CurrentHP);
		World.Run(1.1f);
		Assert.False(player.IsOnDamageProtection);

		Assert.True(Round.Until(() => player.HasDead(), 40));
		Assert.Equal("0 / 3", UICanvas.Instance.PanelGamePlay.HPArea.HPText.text);
		Assert.False(Round.Play.ValidGamePlaying);
		Assert.Equal(3, GameStatistic.GetStatNumber(GameStatistic.EItem.InjuredCnt));
		Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.DeadCnt));
		Assert.False(Round.Open(UICanvas.Instance.PanelGameOver));
		World.Run(0.5f);
		Assert.True(Round.Open(UICanvas.Instance.PanelGameOver));
		Assert.True(UICanvas.Instance.PanelGameOver.ArcadeArea.activeSelf);
		Assert.False(UICanvas.Instance.PanelGameOver.EndlessArea.activeSelf);
		Assert.False(Round.Open(UICanvas.Instance.PanelGamePlay));
		Assert.Equal(EnemyTemplates.EnemyName, player.KilledByWrapName);
		Assert.Equal(GameMainCtrl.EMainState.GamePlaying, GameMainCtrl.Instance.MainState);
		Round.NoExceptions();
	}

	[Fact]
	public void ASecondGunTakesTheFreeSlotAndSwitchingAlternatesBetweenTheTwo()
	{
		Round.Arcade();
		GuardPlayerGunPackage guns = Round.Play.Player.GunPackage;
		Assert.IsType<WIRifleGun>(guns.Slot0Item);
		World.Press("PlayerInputCtrl.SwitchGun");
		Assert.Equal(0, guns.GetUseSlot());

		// A new gun goes to the free slot and is taken in hand.
		new WIMachineGun().RunEffect();
		Assert.IsType<WIMachineGun>(guns.Slot1Item);
		Assert.Equal(-1, guns.GetFreeSlotIdx());
		Assert.Equal(1, guns.GetUseSlot());
		Assert.IsType<WIMachineGun>(guns.GetCurrentWeaponItem());
		World.Press("PlayerInputCtrl.SwitchGun");
		Assert.Equal(0, guns.GetUseSlot());
		Assert.IsType<WIRifleGun>(guns.GetCurrentWeaponItem());
		Assert.Same(guns.Slot0, Round.Play.Player.CurrGun);
		World.Press("PlayerInputCtrl.SwitchGun");
		Assert.IsType<WIMachineGun>(guns.GetCurrentWeaponItem());
		Round.NoExceptions();
	}

	/// <summary>Aiming away from the enemies: with auto-aim the gun still turns on the one in range.</summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void AutoAimShootsTheEnemyInRangeWhereverTheLightPoints(int autoAim)
	{
		Round.Menu();
		GameGlobalConf.AutoAim = autoAim;
		World.Press("UICanvas.EnterMissionPanel");
		World.Press("UIMissionItem.StartTheMission");
		World.Run(0.1f);
		World.Press("PlayerInputCtrl.Rotate 180");
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() => Round.Play.RuntimeStat.GetInCache(GameStatistic.EItem.KillNum) > 0 || Round.Play.Player.CurrentHP < 3, 15));
		Assert.Equal(autoAim == 1, Round.Play.Player.CurrentHP == 3);
	}

	/// <summary>A killed enemy whose body drifts out of the arena, or is caught in a boss's kill-all, does not die again.</summary>
	[Fact]
	public void AKilledEnemyIsPaidAndCountedOnce()
	{
		Enemy enemy = FirstMissionEnemy();
		enemy.OnDead(null);
		enemy.transform.localPosition = new Vector3(0f, -3.5f, 0f);
		Round.Play.LetAllEnemyDie();
		World.Run(0.1f);
		Assert.Equal(1, Round.Play.MissionMode.CurrMission.StarGotInRuntime);
		Assert.Equal(1, Round.Play.RuntimeStat.GetInCache(GameStatistic.EItem.KillNum));
	}

	/// <summary>A temporary turn started again turns its whole distance again.</summary>
	[Fact]
	public void ATempMoveTurnsItsWholeDistanceEachTime()
	{
		Enemy enemy = FirstMissionEnemy();
		TempMoveCtrl turn = enemy.GetWrap().gameObject.AddComponent<TempMoveCtrl>();
		turn.RandomRotateDirection = false;
		turn.RotateDistanceMin = turn.RotateDistanceMax = 10f;
		float z = enemy.GetWrap().transform.localEulerAngles.z;
		turn.StartTempMove();
		World.Run(0.5f);
		turn.StartTempMove();
		World.Run(0.5f);
		Assert.Equal(20f, (enemy.GetWrap().transform.localEulerAngles.z - z + 360f) % 360f, 3);
	}

	/// <summary>A wall pusher hit after its last push has ended is pushed by its own hit alone (420 attack: one unit).</summary>
	[Fact]
	public void AWallPusherHitAfterItsPushEndedMovesOneUnitAHit()
	{
		FirstMissionEnemy();
		WallPusher pusher = Spawn<WallPusher>(EnemyTemplates.Wrap<EnemyWrapBase, WallPusher>("WallPusher", 10000, 0, 0f));
		GameObject go = new GameObject("Bullet");
		go.SetActive(false);
		Bullet bullet = go.AddComponent<Bullet>();
		bullet.Att = 420;
		float y = pusher.transform.localPosition.y;
		pusher.PublicOnHit(bullet, null, false);
		World.Run(0.2f);
		pusher.PublicOnHit(bullet, null, false);
		World.Run(0.2f);
		Assert.Equal(y + 2f, pusher.transform.localPosition.y, 3);
	}

	/// <summary>Sekiro struck into its fake death, or killed, in mid-jump: the jump's landing neither plays nor goes on.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SekiroStruckMidJumpDoesNotLand(bool killed)
	{
		FirstMissionEnemy();
		EnemyWrapBase wrap = EnemyTemplates.Wrap<EnemyWrapBase, Sekiro>("Sekiro", 1000, 5, 0.04f);
		Sekiro sekiro = (Sekiro)wrap.TheEnemy;
		sekiro.SAnimator = sekiro.gameObject.AddComponent<Simple2DAnimator>();
		sekiro.SAnimator.AnimDefList = System.Array.ConvertAll(new[] { "Idle", "JumpStart", "JumpEnd", "FakeDeath" }, n => new Simple2DAnimation { Name = n });
		sekiro.PaperShootEff = sekiro.NearAttackBullet = sekiro.DashEnemyBullet = EnemyTemplates.Child(wrap.transform, "Effect", Vector3.zero);
		sekiro = Spawn<Sekiro>(wrap);
		sekiro.DoActJump(0.6f, 60f, 4f, 0.2f);
		World.Run(0.1f);
		if (killed)
		{
			sekiro.OnDead(null);
		}
		else
		{
			sekiro.DoActFakeDeath();
		}
		World.Run(1f);
		Assert.Equal(killed ? Sekiro.EActState.Jump : Sekiro.EActState.FakeDeath, sekiro.ActState);
		Assert.Equal(killed ? "" : "FakeDeath", sekiro.SAnimator.GetCurrentAnimName());
	}

	/// <summary>The wolf king touching the player in a circle run runs out: its rotater stops and the run's finish (a dash) never comes.</summary>
	[Fact]
	public void TheWolfKingTouchingThePlayerInACircleRunRunsOut()
	{
		FirstMissionEnemy();
		EnemyWrapBoss wrap = EnemyTemplates.Wrap<EnemyWrapBoss, BossWolfKing>("Boss002_wrap_WolfKing", 1000, 5, 0.04f);
		BossWolfKing wolf = (BossWolfKing)wrap.TheEnemy;
		wolf.TheWrap = wrap;
		wolf.TheMove = wolf.GetComponent<Movement>();
		wolf.SR = wolf.GetComponent<SpriteRenderer>();
		wolf.FaceCoreStyleAnimator = wolf.GoBackStyleAnimator = wolf.gameObject.AddComponent<Simple2DAnimator>();
		wolf.FaceCoreStyleAnimator.SR = wolf.SR;
		wolf.FaceCoreStyleAnimator.AnimDefList = new[] { new Simple2DAnimation { Name = "Run" } };
		wolf.CircleRunRotater = wrap.gameObject.AddComponent<Rotater>();
		SceneBuilder.Fill(wolf, wolf, 0); // the style objects and polygons
		wolf = Spawn<BossWolfKing>(wrap);
		wolf.DoActionRunCircle(2f, BossWolfKing.EActState.Dash);
		World.Run(0.5f);
		wolf.OnTouchPlayer();
		EngineHost.Step();
		Assert.Equal(Rotater.EState.Idle, wolf.CircleRunRotater.State);
		World.Run(2f);
		Assert.Equal(BossWolfKing.EActState.RunOut, wolf.ActState);
		Round.NoExceptions();
	}

	/// <summary>The first mission's first enemy, once it is on the field.</summary>
	static Enemy FirstMissionEnemy()
	{
		Round.Menu();
		World.Press("UICanvas.EnterMissionPanel");
		World.Press("UIMissionItem.StartTheMission");
		Assert.True(Round.Until(() => Round.Play.EnemyParent != null && Round.Play.EnemyParent.GetComponentInChildren<Enemy>() != null, 5));
		EngineHost.Step();
		return Round.Play.EnemyParent.GetComponentInChildren<Enemy>();
	}

	/// <summary>A copy of the wrap in the round, as a spawner makes one, after its first frame.</summary>
	static T Spawn<T>(EnemyWrapBase wrap) where T : Enemy
	{
		GameObject go = Object.Instantiate(wrap.gameObject, Round.Play.EnemyParent.transform);
		EngineHost.Step();
		return go.GetComponentInChildren<T>();
	}

	/// <summary>A pooled bullet comes back whole: the attack its hits took in penetrate mode, and no death timer of its last use.</summary>
	[Fact]
	public void APooledBulletComesBackWithItsFullAttackAndOnlyItsOwnDeathTimer()
	{
		World.Fresh();
		GameObject template = new GameObject("PenetrateBullet");
		template.SetActive(false);
		Bullet b = template.AddComponent<Bullet>();
		b.UsePenetrateMode = true;
		b.Att = 100;
		b.DelayToDie = true;
		b.DelayToDieDuratin = 1f;
		GamePlayObjPool pool = new GameObject("Pool").AddComponent<GamePlayObjPool>();
		pool.Template = template;

		Bullet first = pool.Fetch(null).GetComponent<Bullet>();
		first.OnBeHit(null, 1, 60); // goes through with 40
		first.OnBeHit(null, 1, 60); // and dies
		Assert.False(first.gameObject.activeSelf);
		World.Run(0.5f);
		Bullet again = pool.Fetch(null).GetComponent<Bullet>();
		Assert.Same(first, again);
		Assert.Equal(100, again.Att);
		World.Run(0.7f); // past the first use's timer
		Assert.True(again.gameObject.activeSelf);
		World.Run(0.4f);
		Assert.False(again.gameObject.activeSelf);
	}

	/// <summary>A body with a Rigidbody2D and a slowing speed moves once a step: 16 gives 4 units a second.</summary>
	[Fact]
	public void ASlowingMovementWithARigidbodyMovesOnceAStep()
	{
		World.Fresh();
		GameObject go = new GameObject("Mover");
		go.AddComponent<Rigidbody2D>();
		Movement m = go.AddComponent<Movement>();
		m.Direction = Vector2.up;
		m.VelocityValue = 16f;
		m.UseReduceVelocity = true;
		m.ReduceDeltaVelocity = 1f;
		m.ReduceAtLeastKeepV = 16f;
		World.Run(1f);
		Assert.Equal(4f, go.transform.position.y, 1);
	}

	/// <summary>The player's light: a resume steps back to the stored angle and stops there; a drawn sector lights only its range.</summary>
	[Fact]
	public void TheLightResumesItsAngleAndItsSectorSpriteLightsOnlyItsRange()
	{
		Round.Arcade();
		PlayerLightSector light = Round.Play.LightSector;
		light.UseAngle(PlayerLightSector.EAngle.Angle75, false);
		light.ResumeAngle(2f);
		World.Run(0.5f);
		Assert.Equal(60f, light.TheLight.RangeAngle);

		Texture2D sector = SectorSpriteGenerator.Generate(100f, 60f, Color.white).texture;
		Assert.True(sector.GetPixel(50, 40).a > 0f); // straight up
		Assert.Equal(0f, sector.GetPixel(90, 30).a); // 37 degrees off the right
		Round.NoExceptions();
	}
}
