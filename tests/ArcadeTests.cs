/*
 * Arcade rounds are played through the shared World and Round helpers: start from the menu, a dev
 * start or Round.Arcade, press named inputs, run world time until a panel opens, then check the
 * saved statistics, the star balance and the open panels. A character's cost is taken at each
 * start and each retry. The stars won are added to the balance only when the round ends or is
 * left. Other tests build an ArcadeLevelModeCtrl, spawners or a wave on bare GameObjects to probe
 * one rule at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Job 2: arcade defense, from the mode panel through levels, boss rooms, game over and retry.</summary>
public class ArcadeTests
{
	[Fact]
	public void EasyArcadeWithTheHunkClearsLevelOneIntoTheItemChoice()
	{
		Round.Arcade();
		ArcadeLevelModeCtrl mode = Round.Play.ArcadeLevelMode;
		Assert.Equal(ArcadeLevelModeCtrl.EDifficulty.Easy, mode.Difficulty);
		Assert.Equal(ArcadeLevelModeCtrl.ECharactor.Hunk, mode.Charactor);
		Assert.False(mode.IsTutorial);
		Assert.Equal(1, (int)mode.LevelNumber);
		// Starting the round alone has already counted one play.
		Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes));
		Assert.True(Round.Open(UICanvas.Instance.PanelGamePlay));
		Assert.Equal("BattleNormal", GameBGMCtrl.Instance.CurrentPlay.name);

		// Fire is pressed once and never released; the item-choice panel opening means level 1 was
		// cleared.
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelChooseItem), 45));

		Round.NoExceptions();
		Assert.Equal(3, (int)Round.Play.Player.CurrentHP);
		Assert.True((int)mode.StarGotInRuntime > 0);
		Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.LevelPassCnt));
		// The money statistic equals the stars won this round, so every star won was counted as
		// money earned.
		Assert.Equal(GameStatistic.GetStatNumber(GameStatistic.EItem.MoneyEarnedSum), (int)mode.StarGotInRuntime);
		UIItem[] heads = UICanvas.Instance.PanelChooseItem.ItemHeads;
		Assert.IsAssignableFrom<WeaponItem>(heads[0].theItem);
		Assert.IsAssignableFrom<SkillItem>(heads[1].theItem);
		Assert.IsAssignableFrom<AbilityItem>(heads[2].theItem);
		// The level's stars are not yet in the balance while the round goes on.
		Assert.Equal(0, GameGlobalData.StarAmount);
	}

	[Fact]
	public void ACharacterCostingMoreStarsThanHeldNeitherStartsNorRestarts()
	{
		Round.Menu(120);
		World.Press("UICanvas.EnterGuardSubModePanel true");
		// Character 1 costs 150, more than the 120 held, so starting must fail.
		World.Press("UIArcadeModeOptionCtrl.SetCharactor 1");
		UIArcadeModeOptionCtrl options = World.Find<UIArcadeModeOptionCtrl>();
		Assert.Equal("150", options.TxtCost.text);
		World.Press("UIArcadeModeOptionCtrl.StartArcade");
		World.Run(0.1f);
		// A failed start shows the alert, stays in the main menu, builds no GamePlay object and
		// takes no stars.
		Assert.True(UICanvas.Instance.TipAlert.gameObject.activeSelf);
		Assert.Equal(JsonLocalization.GetLanText("alert_not_enough_star"), UICanvas.Instance.TipAlert.AlertInfo.text);
		Assert.Equal(GameMainCtrl.EMainState.MainMenu, GameMainCtrl.Instance.MainState);
		Assert.Null(Round.Play.GamePlay);
		Assert.Equal(120, GameGlobalData.StarAmount);

		World.Press("UIArcadeModeOptionCtrl.SetCharactor 0");
		Assert.Equal("100", options.TxtCost.text);
		World.Press("UIArcadeModeOptionCtrl.StartArcade");
		World.Run(0.1f);
		// Character 0 is the Archer at 100, so 120 - 100 leaves 20.
		Assert.Equal(20, GameGlobalData.StarAmount);
		Assert.Equal(ArcadeLevelModeCtrl.ECharactor.Archer, Round.Play.ArcadeLevelMode.Charactor);

		// A kill, then no fire: the round ends and banks its stars; a retry needs the Archer's 100 stars again.
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() => Round.Play.ArcadeLevelMode.StarGotInRuntime > 0, 20));
		World.Press("PlayerInputCtrl.StopFire");
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelGameOver), 60));
		GameObject ended = Round.Play.GamePlay;
		int held = GameGlobalData.StarAmount; // 20 and the round's banked stars
		Assert.Equal(20 + (int)Round.Play.ArcadeLevelMode.StarGotInRuntime, held);
		// At least one star was banked, and the total stays under the 100 a retry costs, so the
		// first retry must be refused.
		Assert.InRange(held, 21, 99);
		// With too few stars, the retry leaves the game over open and the balance as it was.
		World.Press("GamePlayCtrl.RestartGame");
		World.Run(0.1f);
		Assert.True(Round.Open(UICanvas.Instance.PanelGameOver));
		Assert.Equal(held, GameGlobalData.StarAmount);
		// This tops the balance up to exactly 100; with 35 held, it adds 65.
		GameGlobalData.AddStars(100 - held);
		World.Press("GamePlayCtrl.RestartGame");
		World.Run(0.1f);
		// The retry costs all 100, leaving 0, and starts a fresh round at level 1 with 3 HP.
		Assert.Equal(0, GameGlobalData.StarAmount);
		Assert.NotSame(ended, Round.Play.GamePlay);
		Assert.Equal(1, (int)Round.Play.ArcadeLevelMode.LevelNumber);
		Assert.True(Round.Open(UICanvas.Instance.PanelGamePlay));
		Assert.False(Round.Open(UICanvas.Instance.PanelGameOver));
		Assert.Equal(3, (int)Round.Play.Player.CurrentHP);
		Round.NoExceptions();
	}

	[Fact]
	public void ALossCountsOneDeathAtItsLevel()
	{
		Round.Arcade();
		// No fire is pressed, so the round ends in a loss.
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelGameOver), 60));
		World.Run(0.1f);
		Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.LevelDeathNLv1));
		Assert.Equal(JsonLocalization.GetLanText("death_tip_this_level_times", "1"), UICanvas.Instance.PanelGameOver.DiedTimesTxt.text);
	}

	/// <summary>Boss rooms: Easy at 4 and 8, Hard at 5, 10 and 18; huge waves of 3 at 13 (Easy), 12 and 17 (Hard); the tutorial has none.</summary>
	[Theory]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Easy, false, "4 8", "13", 13)]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Hard, false, "5 10 18", "12 17", 18)]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Normal, true, "", "", 3)]
	public void BossRoomsHugeWavesAndLastLevelFollowTheDifficulty(ArcadeLevelModeCtrl.EDifficulty difficulty, bool tutorial, string bosses, string huge, int last)
	{
		World.Fresh();
		ArcadeLevelModeCtrl mode = new GameObject("Mode").AddComponent<ArcadeLevelModeCtrl>();
		mode.SetDifficulty(difficulty);
		mode.IsTutorial = tutorial;
		List<int> bossLevels = new List<int>(), hugeLevels = new List<int>();
		// Levels run to 20 whatever the last level is; Easy ends at 13 and still finds no boss
		// room past 8.
		for (int level = 1; level <= 20; level++)
		{
			mode.LevelNumber = level;
			if (mode.ShouldEnterBossRoom())
			{
				bossLevels.Add(level);
				// Marking the room entered turns ShouldEnterBossRoom off for that level, yet the
				// Easy row expects both 4 and 8, so entering at 4 does not keep 8 out.
				mode.SetHasEnteredBossRoom();
				Assert.False(mode.ShouldEnterBossRoom());
			}
			if (mode.GetWaveCntByLevelNumber(level) == 3)
			{
				hugeLevels.Add(level);
			}
		}
		Assert.Equal(bosses, string.Join(" ", bossLevels));
		Assert.Equal(huge, string.Join(" ", hugeLevels));
		Assert.Equal(last, mode.GetLastLevelNumber());
	}

	/// <summary>A boss room (started at its level, as the dev start does) fills the level with the boss's wave; killing the boss passes the level.</summary>
	[Theory]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Easy, 8, "Boss_Punk")]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Hard, 18, "Boss_Chaos")]
	public void ABossRoomIsClearedByKillingItsBoss(ArcadeLevelModeCtrl.EDifficulty difficulty, int level, string wave)
	{
		Round.Menu();
		DevCtrl dev = Round.Play.Dev;
		dev.DevMode = DevCtrl.EDevMode.ArcadeModeDev;
		// Both dev options are turned off in one chained assignment, so the round uses no dev
		// equipment or abilities.
		dev.UseDevEquipments = dev.UseDevAbilities = false;
		dev.Difficulty = difficulty;
		dev.ArcadeStartLevel = level;
		Round.Play.StartGame(GameDef.EGamePlayMode.Arcade);
		World.Run(0.1f);
		ArcadeLevelModeCtrl mode = Round.Play.ArcadeLevelMode;
		Assert.Equal(level, (int)mode.LevelNumber);
		// The boss room holds exactly one wave, whose name begins with the boss wave's name.
		Assert.StartsWith(wave, mode.CurrentLevelCtrl.Waves[0].name);
		Assert.Single(mode.CurrentLevelCtrl.Waves);

		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() => Round.Play.EnemyParent.GetComponentInChildren<EnemyBoss>() != null, 10));
		EnemyBoss boss = Round.Play.EnemyParent.GetComponentInChildren<EnemyBoss>();
		// By the theory above, 18 is Hard's last level and 8 is not Easy's (13): Hard 18 ends at
		// the story panel with one hard pass, and Easy 8 goes to the item choice with none.
		bool last = level == mode.GetLastLevelNumber();
		// The cast gives both branches of the conditional the common type Component.
		Assert.True(Round.Until(() => Round.Open(last ? (Component)UICanvas.Instance.PanelStory : UICanvas.Instance.PanelChooseItem), 60));
		Assert.True(boss.HasDead());
		Assert.Equal(last ? 1 : 0, GameStatistic.GetStatNumber(GameStatistic.EItem.PassHardCnt));
		Round.NoExceptions();
	}

	/// <summary>The game over's "died here N times" reads the save's death count of the level played (as the dev start does, level 2).</summary>
	[Fact]
	public void TheGameOverTellsTheDeathsOnTheLevelPlayed()
	{
		Round.Menu();
		DevCtrl dev = Round.Play.Dev;
		dev.DevMode = DevCtrl.EDevMode.ArcadeModeDev;
		dev.UseDevEquipments = dev.UseDevAbilities = false;
		dev.Difficulty = ArcadeLevelModeCtrl.EDifficulty.Easy;
		dev.ArcadeStartLevel = 2;
		Round.Play.StartGame(GameDef.EGamePlayMode.Arcade);
		// No fire is pressed, so the round started at level 2 is lost.
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelGameOver), 60));
		int died = GameStatistic.GetStatNumber(GameStatistic.EItem.LevelDeathNLv2);
		Assert.True(died > 0);
		Assert.Equal(JsonLocalization.GetLanText("death_tip_this_level_times", died.ToString()), UICanvas.Instance.PanelGameOver.DiedTimesTxt.text);
	}

	/// <summary>Filling a level's waves leaves the shared pick conf as set; a harder wave leaves less free time.</summary>
	[Fact]
	public void FillingWavesKeepsThePickConfAndHarderWavesLeaveLessFreeTime()
	{
		Round.Arcade();
		ArcadeLevelCtrl level = Round.Play.ArcadeLevelMode.CurrentLevelCtrl;
		// The pick conf's GuessDPS still reads 100 after the level's waves were filled.
		Assert.Equal(100f, level.APC.GuessDPS);
		Assert.InRange(level.GetFreeTimePercentByDifficulty(2), 0.65f, 0.66f);
		Assert.InRange(level.GetFreeTimePercentByDifficulty(99), 0.22f, 0.23f);
	}

	/// <summary>Spawners built as a wave's steps hold them: 100 over a second (Style02), three taken in turn from two points (Style04).</summary>
	[Fact]
	public void SpawnersSpawnTheirTotalFromTheirPointsAndFinish()
	{
		World.Fresh();
		GameObject thing = EngineHost.CreatePrefab("Thing");
		EnemySpawnerStyle02 even = new GameObject("Even").AddComponent<EnemySpawnerStyle02>();
		even.Template = thing;
		even.StartSpawn();
		GameObject go = new GameObject("Seq");
		// The object stays inactive until its spawner's fields are set, so any setup run on
		// activation sees them.
		go.SetActive(false);
		EnemySpawnerStyle04 seq = go.AddComponent<EnemySpawnerStyle04>();
		seq.Template = thing;
		seq.PlayRuntimeParent = new GameObject("Spawned").transform;
		seq.RelPointsStyle = EnemySpawnerStyle04.ERelPointsStyle.Seq;
		// The two points lie above and to the left of the object, and Seq takes them in turn.
		seq.RelSpawnPoints = new[] { EnemyTemplates.Child(go.transform, "Up", new Vector3(0f, 2f, 0f)).transform, EnemyTemplates.Child(go.transform, "Left", new Vector3(-2f, 0f, 0f)).transform };
		seq.TotalAmount = 3;
		// Equal bounds fix the gap between spawns at 0.1.
		seq.MinInterval = seq.MaxInterval = 0.1f;
		go.SetActive(true);
		seq.StartSpawn();
		World.Run(2f);

		Assert.Equal(100, even.PlayRuntimeParent.childCount);
		Assert.True(even.HasFinished());
		List<int> angles = new List<int>();
		for (int i = 0; i < seq.PlayRuntimeParent.childCount; i++)
		{
			// The spawned object's z rotation, rounded to whole degrees, tells which point it came
			// from.
			angles.Add((int)System.Math.Round(seq.PlayRuntimeParent.GetChild(i).localEulerAngles.z));
		}
		// Three spawns taken in turn from two points give Up, Left, Up: 0, 90, 0 degrees.
		Assert.Equal("0 90 0", string.Join(" ", angles));
		Assert.True(seq.HasFinished());
	}

	/// <summary>A step whose spawner object holds no spawner leaves the wave's other steps to start.</summary>
	[Fact]
	public void AStepWithoutASpawnerComponentLeavesTheOtherStepsStarting()
	{
		World.Fresh();
		GameObject wave = new GameObject("Wave");
		// The wave is built while inactive and turned on only once both steps exist.
		wave.SetActive(false);
		Transform steps = EnemyTemplates.Child(wave.transform, "StepConfs", Vector3.zero).transform;
		WaveStep bare = EnemyTemplates.Child(steps, "Step0", Vector3.zero).AddComponent<WaveStep>();
		bare.Spawner = EnemyTemplates.Child(bare.transform, "Spawner", Vector3.zero);
		WaveStep step = EnemyTemplates.Child(steps, "Step1", Vector3.zero).AddComponent<WaveStep>();
		step.Spawner = EnemyTemplates.Child(step.transform, "Spawner", Vector3.zero);
		EnemySpawnerStyle02 spawner = step.Spawner.AddComponent<EnemySpawnerStyle02>();
		WaveCtrl ctrl = wave.AddComponent<WaveCtrl>();
		wave.SetActive(true);
		ctrl.StartWave();
		// The second step's spawner is spawning even though the first step had no spawner to
		// start.
		Assert.Equal(EnemySpawnerStyle02.EState.Spawning, spawner.State);
	}

	/// <summary>A round left for another mode (here once the player has died, before the game over) banks its own stars.</summary>
	[Fact]
	public void ARoundLeftForAnotherModeBanksItsOwnStars()
	{
		Round.Arcade();
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() => Round.Play.ArcadeLevelMode.StarGotInRuntime > 0, 20));
		World.Press("PlayerInputCtrl.StopFire");
		// Fire is released after the first star, so the player dies and ValidGamePlaying goes
		// false.
		Assert.True(Round.Until(() => !Round.Play.ValidGamePlaying, 60));
		int stars = (int)Round.Play.ArcadeLevelMode.StarGotInRuntime;
		Round.Play.StartGame(GameDef.EGamePlayMode.Mission);
		// The balance is 0 during a Round.Arcade round, as the first test checks, so it now holds
		// exactly this round's stars.
		Assert.Equal(stars, GameGlobalData.StarAmount);
	}
}
