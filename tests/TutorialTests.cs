using UnityEngine;
using Xunit;

/// <summary>Job 18: the tutorial, the first play of the arcade button on a fresh save.</summary>
public class TutorialTests
{
	[Fact]
	public void AFreshSavePlaysTheTutorialsThreeLevelsOnceThenTheArcadeOptionsOpen()
	{
		Round.Fresh();
		World.Press("UICanvas.EnterGuardSubModePanel true");
		World.Run(0.1f);
		ArcadeLevelModeCtrl mode = Round.Play.ArcadeLevelMode;
		Assert.True(mode.IsTutorial);
		Assert.Equal(ArcadeLevelModeCtrl.EDifficulty.Normal, mode.Difficulty);
		Assert.Equal(ArcadeLevelModeCtrl.ECharactor.Hunk, mode.Charactor);
		Assert.IsType<TutorialFirstLevelWaveCtrl>(mode.CurrentLevelCtrl.Waves[0]);
		Assert.False(Round.Open(UICanvas.Instance.PanelGuardSubMode));
		Assert.Equal(0, GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes));

		// The first wave opens the begin story; its first enemy comes once the story has closed.
		UIPanelStory story = UICanvas.Instance.PanelStory;
		bool storyShown = false;
		Assert.True(Round.Until(() => { storyShown |= Round.Open(story); return Round.Play.EnemyParent.GetComponentInChildren<Enemy>() != null; }, 25));
		Assert.True(storyShown);
		Assert.False(Round.Open(story));

		// The first hit shows the injury tip once, for its stay of 4 s.
		GameObject injured = UICanvas.Instance.TutorialCtrl.transform.Find("OnInjured").gameObject;
		Assert.True(Round.Until(() => Round.Play.Player.CurrentHP < 3, 15));
		World.Run(0.1f);
		Assert.True(injured.activeSelf);
		Assert.True(mode.HasShowedInjuredInTutorial);
		World.Run(4f);
		Assert.False(injured.activeSelf);

		// Levels follow each other without the item choice, then the pass panel shows the tutorial's end.
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Round.Until(() => mode.LevelNumber == 2, 20));
		Assert.False(Round.Open(UICanvas.Instance.PanelChooseItem));
		World.Run(1.2f); // the next wave is on, the HP still short: no second tip
		Assert.False(injured.activeSelf);
		Assert.IsType<TutorialWaveCtrl>(mode.CurrentLevelCtrl.Waves[0]);
		int stars = 0;
		Assert.True(Round.Until(() => { if (Round.Play.ArcadeLevelMode != null) stars = mode.StarGotInRuntime; return Round.Open(UICanvas.Instance.PanelPass); }, 40));
		Assert.True(UICanvas.Instance.PanelPass.TutorialThings.activeSelf);
		Assert.Equal(3, (int)mode.LevelNumber);
		Assert.Equal(1, GameStatistic.GetStatNumber(GameStatistic.EItem.PassTutorialCnt));
		Assert.Equal(0, GameStatistic.GetStatNumber(GameStatistic.EItem.LevelPassCnt));
		Assert.True(stars > 0);
		Assert.Equal(stars, GameGlobalData.StarAmount);
		Assert.False(Round.Play.ArcadeShouldGoTutorial);

		World.Press("UICanvas.EnterGuardSubModePanel true");
		Assert.True(Round.Open(UICanvas.Instance.PanelGuardSubMode));
		Assert.True(Round.Open(UICanvas.Instance.PanelGuardSubMode.ArcadeModeCtrl));
		Assert.Equal(GameMainCtrl.EMainState.MainMenu, GameMainCtrl.Instance.MainState);
		Round.NoExceptions();
	}

	[Fact]
	public void ATutorialRetryIsFreeEvenWithACostlyCharacterChosen()
	{
		Round.Fresh();
		World.Press("UICanvas.EnterGuardSubModePanel");
		World.Run(0.1f);
		Round.Play.ArcadeCharactor = ArcadeLevelModeCtrl.ECharactor.Thug;
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelGameOver), 60)); // the begin story first (20 s)
		int held = GameGlobalData.StarAmount;
		Assert.True(held < ArcadeLevelModeCtrl.GetCostOfCharactor(ArcadeLevelModeCtrl.ECharactor.Thug));

		EngineHost.Step(); // the panel's first frame, as a player sees it before pressing Retry
		World.Press("GamePlayCtrl.RestartGame");
		World.Run(0.1f);
		Assert.True(Round.Play.ArcadeLevelMode.IsTutorial);
		Assert.False(UICanvas.Instance.TipAlert.gameObject.activeSelf);
		Assert.Equal(1, (int)Round.Play.ArcadeLevelMode.LevelNumber);
		Assert.True(Round.Open(UICanvas.Instance.PanelGamePlay));
		Assert.Equal(held, GameGlobalData.StarAmount);
		Round.NoExceptions();
	}
}
