/*
 * Runs an arcade round through pause, resume and exit, and also the exit from a tutorial or a
 * mission. Pausing is tested by freezing: over 10 s of stepped time the enemy position, Time.time
 * and the enemy count must not change, and the control flags must stay off while the pause panel
 * is open. Exit must bank the round's stars exactly once, return to the main menu state and remove
 * the GamePlay object.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 15: pause, resume and leave a round.</summary>
public class PauseTests
{
	[Fact]
	public void PauseStopsControlsResumeGivesThemBackAndLeavingBanksTheStars()
	{
		Round.Arcade();
		Assert.True(Round.Until(() => Round.Play.EnemyParent.GetComponentInChildren<Enemy>() != null, 5));
		// The 5 s run lets enemies spawn and start moving before the pause.
		World.Run(5f);
		World.Press("UIPanelGamePlay.OpenPausePanel");
		Transform enemy = Round.Play.EnemyParent.GetComponentInChildren<Enemy>().transform;
		Vector3 at = enemy.position;
		float clock = Time.time;
		// The spawner repeats every 0.01 s, faster than a frame: it keeps to the clock and stops with it.
		int enemies = Round.Play.EnemyParent.GetComponentsInChildren<Enemy>().Length;
		World.Run(10f);
		Assert.Equal(at, enemy.position);
		Assert.Equal(clock, Time.time);
		Assert.Equal(enemies, Round.Play.EnemyParent.GetComponentsInChildren<Enemy>().Length);
		// No damage is taken while paused, so HP still reads 3.
		Assert.Equal(3, (int)Round.Play.Player.CurrentHP);
		World.Press("UIPanelPause.ClosePanel");
		World.Run(0.5f);
		Assert.NotEqual(at, enemy.position);
		Assert.True(Time.time > clock);

		World.Press("PlayerInputCtrl.Fire");
		// Firing for up to 20 s banks at least two stars, so the exit has stars to move.
		Assert.True(Round.Until(() => Round.Play.ArcadeLevelMode.StarGotInRuntime >= 2, 20));

		World.Press("UIPanelGamePlay.OpenPausePanel");
		Assert.True(Round.Open(UICanvas.Instance.PanelPause));
		Assert.False(Round.Play.PlayCtrlAble);
		Assert.False(Round.Play.RealPlayCtrlAble);
		World.Press("UIPanelPause.ClosePanel");
		Assert.True(Round.Play.PlayCtrlAble);
		Assert.True(Round.Play.RealPlayCtrlAble);

		World.Press("UIPanelGamePlay.OpenPausePanel");
		// The stars are read before Exit. The exit must add them to StarAmount, and the extra run
		// shows they are not added a second time.
		int stars = Round.Play.ArcadeLevelMode.StarGotInRuntime;
		World.Press("UIPanelPause.Exit");
		Assert.Equal(stars, GameGlobalData.StarAmount);
		Assert.Equal(GameMainCtrl.EMainState.MainMenu, GameMainCtrl.Instance.MainState);
		Assert.True(Round.Open(UICanvas.Instance.PanelGuardSubMode.ArcadeModeCtrl));
		Assert.False(Round.Open(UICanvas.Instance.PanelPause));
		Assert.True(Round.Play.RealPlayCtrlAble);
		Assert.Equal("MainMenu", GameBGMCtrl.Instance.CurrentPlay.name);
		Assert.Null(GameObject.Find("GamePlay"));
		World.Run(0.1f);
		Assert.Equal(stars, GameGlobalData.StarAmount);
		Round.NoExceptions();
	}

	/// <summary>Leaving the tutorial goes to the main menu, a mission to the mode list with the stars it got banked.</summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LeavingReturnsToWhereTheRoundCameFrom(bool tutorial)
	{
		// stars stays 0 for the tutorial; for the mission it holds the stars gained at the moment
		// the wait ends.
		int stars = 0;
		if (tutorial)
		{
			Round.Fresh();
			World.Press("UICanvas.EnterGuardSubModePanel");
			World.Run(0.1f);
		}
		else
		{
			Round.Menu();
			World.Press("UICanvas.EnterMissionPanel");
			World.Press("UIMissionItem.StartTheMission");
			World.Run(0.1f);
			World.Press("PlayerInputCtrl.Fire");
			Assert.True(Round.Until(() => (stars = Round.Play.MissionMode.CurrMission.StarGotInRuntime) > 0, 10));
		}
		World.Press("UIPanelGamePlay.OpenPausePanel");
		World.Press("UIPanelPause.Exit");
		// Leaving the tutorial opens the main panel; leaving a mission opens the sub-mode panel on
		// its mode list.
		Assert.Equal(tutorial, Round.Open(UICanvas.Instance.PanelMain));
		Assert.Equal(!tutorial, Round.Open(UICanvas.Instance.PanelGuardSubMode) && Round.Open(UICanvas.Instance.PanelGuardSubMode.ModeSelect.transform));
		Assert.Equal(GameMainCtrl.EMainState.MainMenu, GameMainCtrl.Instance.MainState);
		Assert.Equal(stars, GameGlobalData.StarAmount);
	}
}
