/*
 * Drives endless rounds through the shared Round and World helpers. It checks the level-complete
 * panel and the level advance, the fallback to the last pick config, fate-card effects, the score
 * arithmetic, the endless lock and the stored best score. Each test starts its own round with
 * Round.Endless or Round.Menu. It then acts either with World.Press, which calls a named UI
 * action, or by calling the mode controller directly to set up a state that a press would be slow
 * to reach. Most tests end with Round.NoExceptions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 5: endless levels, the level-complete choice and score, its lock and best score.</summary>
public class EndlessTests
{
	[Fact]
	public void AClearedLevelScoresItsKillsAndCleanRunThenAChosenGunStartsTheNext()
	{
		// The gameplay panel must be open and LevelNumber must be 1 before ClearLevel, which
		// leaves the level-complete panel up.
		EndlessLevelModeCtrl mode = Round.Endless();
		Assert.True(Round.Open(UICanvas.Instance.PanelGamePlay));
		Assert.Equal(1, (int)mode.LevelNumber);
		Round.ClearLevel();

		UIPanelEndlessLevelComplete panel = UICanvas.Instance.PanelEndlessLevelComplete;
		// The base score shown equals StarGotInRuntime for the level, and with no hit the clean
		// bonus adds 25; 5 kills would show 5, 25 and 30.
		int kills = mode.StarGotInRuntime;
		Assert.True(kills > 0);
		Assert.Equal(kills.ToString(), panel.TxtBaseScore.text);
		Assert.Equal("25", panel.TxtNoDamageScore.text); // the first clean level: 1 x 25
		Assert.Equal((kills + 25).ToString(), panel.TxtTotalScore.text);
		Assert.EndsWith(" 1", panel.TxtLevel.text);
		// Only the starting rifle is in the backpack, so the second gun slot is hidden; the
		// category chooser shows and the card area does not.
		Assert.IsType<WIRifleGun>(panel.Backpack.GunItems[0].theItem);
		Assert.False(panel.Backpack.GunItems[1].gameObject.activeSelf);
		Assert.True(panel.CategoryArea.activeSelf);
		Assert.False(panel.Cards.gameObject.activeSelf); // no card after one level

		World.Press("UIPanelEndlessLevelComplete.ChooseCategory 0");
		Assert.True(panel.ItemChooseArea.activeSelf);
		// Apart from the equipped rifle, the offered names must hold exactly two distinct gun
		// types.
		string[] offered = panel.ChooseItems.Select(i => i.theItem.GetType().Name).OrderBy(n => n).ToArray();
		Assert.Equal(2, offered.Distinct().Count(n => n != "WIRifleGun"));
		Item chosen = panel.ChooseItems[0].theItem;
		World.Press("UIPanelEndlessLevelComplete.ChooseItem 0");

		// Choosing closes the panel and starts level 2 with the chosen gun in the free Slot1;
		// BaseScoreThisLevel restarts at 0 while ScoreGotInRuntime keeps kills + 25.
		Assert.False(Round.Open(panel));
		Assert.Equal(2, (int)mode.LevelNumber);
		Assert.Same(chosen, Round.Play.Player.GunPackage.Slot1Item);
		Assert.Equal(0, (int)mode.BaseScoreThisLevel);
		Assert.Equal(kills + 25, (int)mode.ScoreGotInRuntime);
		Round.NoExceptions();
	}

	[Fact]
	public void ALevelPastTheLastPickConfUsesTheLastOne()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		// The level number here lies far past GamePlayPrefab.Levels; the level it starts must
		// still use the last pick config, and enemies must appear within 20 s.
		mode.LevelNumber = GamePlayPrefab.Levels + 12;
		mode.GoNextLevel();
		Assert.Same(Round.Play.WaveCategory.GetPickConf(GamePlayPrefab.Levels), mode.CurrentLevelCtrl.APC);
		Assert.True(Round.Until(() => Round.Play.EnemyParent.GetComponentInChildren<Enemy>() != null, 20));
		Round.NoExceptions();
	}

	/// <summary>A confirmed fate card changes the next level only: its enemy count, wave kind, clock or aim.</summary>
	[Fact]
	public void AFateCardChangesTheNextLevelAndTheOneAfterIsPlain()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		ArcadeLevelPickConf conf = Round.Play.WaveCategory.GetPickConf(5);
		float dps = conf.GuessDPS; // each fill lowers it
		// enemiesAfter runs a card, or none, then rebuilds level 5 from a fixed state, so the
		// counts differ only by the card. The state is level 4, so GoNextLevel moves to 5,
		// GuessDPS restored and a fixed random seed. It counts the spawn points of the first wave
		// step, then clears the card extras as a level end would.
		System.Func<CardItem, int> enemiesAfter = card =>
		{
			card?.RunEffect();
			mode.LevelNumber = 4;
			conf.GuessDPS = dps;
			Random.InitState(5);
			mode.GoNextLevel();
			int n = mode.CurrentLevelCtrl.Waves[0].Steps[0].Spawner.GetComponent<EnemySpawnerComputerStyle01>().SpawnPointDict.Count;
			mode.RuntimeExtra.ResetInLevelEnd();
			return n;
		};
		int plain = enemiesAfter(null);
		// The fewer-enemies card gives 70 % of plain, rounded, with a floor of 1, so plain 10
		// gives 7; the more-enemies card gives 120 %, so plain 10 gives 12.
		Assert.Equal(System.Math.Max(1, (int)System.Math.Round(plain * 0.7f)), enemiesAfter(new CILessEnemy()));
		Assert.Equal((int)System.Math.Round(plain * 1.2f), enemiesAfter(new CIMoreEnemy()));
		// A third plain run confirms that ResetInLevelEnd removed the last card's effect.
		Assert.Equal(plain, enemiesAfter(null));

		// Each wave card replaces the first wave with one named Wave_ plus the card's suffix;
		// CIWaveSmoke gives Wave_Smoke. ComputerWaveCtrl returns once the extras are reset.
		CardItem[] waveCards = { new CIWaveJumper(), new CIWaveMothers(), new CIWaveRacing(), new CIWaveSmoke(), new CIWaveUnderground(), new CIWaveWormDisaster() };
		foreach (CardItem card in waveCards)
		{
			card.RunEffect();
			mode.GoNextLevel();
			Assert.Equal("Wave_" + card.GetType().Name.Substring("CIWave".Length), mode.CurrentLevelCtrl.Waves[0].name);
			mode.RuntimeExtra.ResetInLevelEnd();
		}
		mode.GoNextLevel();
		Assert.Equal("ComputerWaveCtrl", mode.CurrentLevelCtrl.Waves[0].name);

		new CITimeFaster().RunEffect();
		mode.GoNextLevel();
		// The faster-clock card sets timeScale to 1.5. Pausing drops it to 0, and closing the
		// pause must restore 1.5, not 1; only the level-end reset brings it back to 1.
		Assert.Equal(1.5f, Time.timeScale);
		World.Press("UIPanelGamePlay.OpenPausePanel");
		Assert.Equal(0f, Time.timeScale);
		World.Press("UIPanelPause.ClosePanel");
		Assert.Equal(1.5f, Time.timeScale);
		mode.RuntimeExtra.ResetInLevelEnd();
		Assert.Equal(1f, Time.timeScale);

		Transform aim = Round.Play.LightSector.transform;
		// Reverse aim turns a rotation the other way. Rotating by 10 lowers z by 10, and the
		// expected value assumes a starting z under 10 that wraps, so 0 becomes 350. After the
		// reset, the same rotation returns z to where it began.
		new CIReverseAim().RunEffect();
		float z = aim.eulerAngles.z;
		PlayerInputCtrl.Rotate(10f);
		Assert.Equal(z - 10f + 360f, aim.eulerAngles.z, 3);
		mode.RuntimeExtra.ResetInLevelEnd();
		PlayerInputCtrl.Rotate(10f);
		Assert.Equal(z, aim.eulerAngles.z, 3);
		Round.NoExceptions();
	}

	[Fact]
	public void WithBothSlotsFullAChoiceStillOffersTwoGunsAndTwoSkills()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		// With both gun slots and both skill slots filled, the category pools must still yield two
		// items other than the equipped ones.
		new WIMachineGun().RunEffect();
		new SIAlugen().RunEffect();
		new SIFlashLight().RunEffect();
		Assert.Equal(2, mode.GetGunCategoryItems(2).Select(i => i.GetType().Name).Except(new[] { "WIRifleGun", "WIMachineGun" }).Count());
		Assert.Equal(2, mode.GetSkillCategoryItems(2).Select(i => i.GetType().Name).Except(new[] { "SIAlugen", "SIFlashLight" }).Count());
	}

	[Fact]
	public void AQuickStartGivesItsItemsAndBeginsAtLevelFour()
	{
		Round.Menu();
		// Recording one passed normal run unlocks endless before the sub-mode panel opens.
		GameStatistic.SaveAddition(GameStatistic.EItem.PassNormalCnt, 1);
		World.Press("UICanvas.EnterGuardSubModePanel false true");
		World.Press("UIOptionAreaCtrl.Confirm"); // the quick start's toggle
		World.Press("UIEndlessModeCtrl.StartEndless");
		// A quick start begins at level 4 with a shotgun in gun Slot1 and SIAlugen in skill Slot0.
		Assert.Equal(4, (int)Round.Play.EndlessLevelMode.LevelNumber);
		Assert.IsType<WIShotGun>(Round.Play.Player.GunPackage.Slot1Item);
		Assert.IsType<SIAlugen>(Round.Play.Player.SkillPackage.Slot0Item);
		Round.NoExceptions();
	}

	[Fact]
	public void EndlessStaysLockedUntilANormalRunIsPassed()
	{
		Round.Menu();
		World.Press("UICanvas.EnterGuardSubModePanel");
		World.Run(0.1f);
		EndlessLockCtrl endless = World.Find<EndlessLockCtrl>();
		// With no passed normal run the lock mask shows and the button is off. After one is saved,
		// FlashReopenPanel and a short run must clear both.
		Assert.True(endless.LockGO.activeSelf);
		Assert.False(endless.Btn.interactable);

		GameStatistic.SaveAddition(GameStatistic.EItem.PassNormalCnt, 1);
		UICanvas.Instance.PanelGuardSubMode.FlashReopenPanel();
		World.Run(0.1f);
		Assert.False(endless.LockGO.activeSelf);
		Assert.True(endless.Btn.interactable);
	}

	/// <summary>A level's score: base kills, a bonus rate on the base, and a clean-run combo of 25 a level in a row, which a hit breaks.</summary>
	[Fact]
	public void BonusRateAndCleanComboAddToTheScoreAndAHitBreaksTheCombo()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		// With a base of 400 and EXScoreRate 7, the base gains 7 % of 400 = 28 and becomes 428.
		// Combo 2 makes this the third clean level, 3 × 25 = 75. The run score grows by 75 + 28 to
		// 503, and the rate moves to LastLevelEXScoreRate and resets to 0.
		mode.BaseScoreThisLevel = 400;
		mode.ScoreGotInRuntime = 400;
		mode.EXScoreRate = 7;
		mode.NoDamageCombo = 2;
		mode.CurrentLevelFinishDo();
		Assert.Equal(75, (int)mode.NoDamageComboScoreThisLevel); // the third clean level
		Assert.Equal(428, (int)mode.BaseScoreThisLevel);
		Assert.Equal(400 + 75 + 28, (int)mode.ScoreGotInRuntime);
		Assert.Equal(7, (int)mode.LastLevelEXScoreRate);
		Assert.Equal(0, (int)mode.EXScoreRate);

		// A broken combo scores 0 for the level and adds nothing to the run; the next clean level
		// starts again at 1 × 25.
		mode.SetNoDamageComboBroken();
		mode.NoDamageComboScoreThisLevel = 0;
		mode.CurrentLevelFinishDo();
		Assert.Equal(0, (int)mode.NoDamageComboScoreThisLevel);
		Assert.Equal(400 + 75 + 28, (int)mode.ScoreGotInRuntime);
		mode.CurrentLevelFinishDo();
		Assert.Equal(25, (int)mode.NoDamageComboScoreThisLevel);
	}

	[Fact]
	public void EndlessGameOverShowsTheRunsScoreAndKeepsTheBest()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		// The round is left to run until game over, within 40 s. The endless area replaces the
		// arcade area, the run's score becomes the stored best and is flagged as new, and the
		// stars gained are banked.
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelGameOver), 40));
		UIPanelGameOver over = UICanvas.Instance.PanelGameOver;
		int score = mode.ScoreGotInRuntime;
		Assert.True(over.EndlessArea.activeSelf);
		Assert.False(over.ArcadeArea.activeSelf);
		Assert.Equal(score.ToString(), over.TxtScoreThis.text);
		Assert.Equal(score, EndlessLevelModeCtrl.GetMaxRankScore());
		Assert.True(over.TxtNewHighScore.activeSelf);
		Assert.Equal((int)mode.StarGotInRuntime, GameGlobalData.StarAmount);

		// A higher best hides the new-high flag. SetMaxRankScore keeps the maximum, so setting 1
		// afterwards leaves score + 100.
		EndlessLevelModeCtrl.SetMaxRankScore(score + 100);
		over.FlashReopenPanel();
		Assert.Equal((score + 100).ToString(), over.TxtScoreBest.text);
		Assert.False(over.TxtNewHighScore.activeSelf);
		EndlessLevelModeCtrl.SetMaxRankScore(1);
		Assert.Equal(score + 100, EndlessLevelModeCtrl.GetMaxRankScore());
	}

	[Fact]
	public void TheRankBoardHoldsTheCallersKeysWhileOpen()
	{
		Round.Menu();
		UIPanelRankLeaderboard board = UICanvas.Instance.PanelRankLeaderboard;
		// Any UIHotKeyDealer serves as the caller. Opening the board turns its hotkeys off and
		// closing turns them back on; with a null caller, closing leaves an already disabled
		// dealer as it was.
		UIHotKeyDealer keys = UICanvas.Instance.PanelEndlessLevelComplete.CategoryHotKeyDealer;
		board.Open(keys);
		Assert.True(board.gameObject.activeSelf);
		Assert.False(keys.IsHotKeyUsable);
		board.Close();
		Assert.True(keys.IsHotKeyUsable);
		keys.IsHotKeyUsable = false;
		board.Open(null);
		board.Close();
		Assert.False(keys.IsHotKeyUsable);
	}
}
