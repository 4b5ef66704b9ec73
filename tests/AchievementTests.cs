/*
 * Achievements are reached by feeding counts into GamePlayRuntimeStat objects, either directly or
 * from a started arcade or endless round. Each result is then read three ways: HasReached and
 * GetAmount on GameRuntimeAchMgr.AllAchs, the tips raised under UICanvas's tip controller, and the
 * rows of the achievement panel. A goal's count outlives the stat object that fed it, so one goal
 * can be split over several new stats. In the boss tests, the round's difficulty or the endless
 * level's tier decides which counter a boss kill goes to.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 11: achievements reached from a round's stats, their tip and their list.</summary>
public class AchievementTests
{
	/// <summary>
	/// The controller's template item is found among its own children, so it is dropped; with no
	/// tip raised, the array is empty.
	/// </summary>
	static UIAchGotTipItem[] Tips()
	{
		UIAchGotTipCtrl ctrl = UICanvas.Instance.AchGotTipCtrl;
		return ctrl.GetComponentsInChildren<UIAchGotTipItem>().Where(t => t != ctrl.ItemTmplt).ToArray();
	}

	[Fact]
	public void StatReachingAGoalShowsATipAndTheListShowsItReached()
	{
		World.StartMain();
		World.Press("UICanvas.EnterAchievementPanel");
		UIPanelAchievement panel = UICanvas.Instance.PanelAchievement;
		// There are no rows at first, so the row found later can only come from the stat added
		// below.
		Assert.Empty(panel.ItemParent.GetComponentsInChildren<UIAchGotItem>());

		// A single tutorial pass reaches the goal, and its tip is there at once, before any world
		// time runs.
		new GamePlayRuntimeStat().AddToCache(GameStatistic.EItem.PassTutorialCnt, 1);

		UIAchGotTipItem tip = Assert.Single(Tips());
		Assert.Equal(JsonLocalization.GetLanText("ach_name_pass_tutorial"), tip.TxtName.text);
		Assert.Equal(JsonLocalization.GetLanText("ach_desc_pass_tutorial"), tip.TxtDesc.text);
		Assert.Equal(Color.white, tip.Icon.color);
		World.Run(3.1f);
		Assert.Empty(Tips());

		// The panel is left and entered again before its rows are read.
		World.Press("UICanvas.EnterMainPanel");
		World.Press("UICanvas.EnterAchievementPanel");
		UIAchGotItem row = Assert.Single(panel.ItemParent.GetComponentsInChildren<UIAchGotItem>());
		Assert.Equal(JsonLocalization.GetLanText("ach_name_pass_tutorial"), row.Name1.text);
		Assert.Equal(Color.white, row.Icon.color);
		row.OpenSharePanel();
		Assert.True(panel.AchShowArea.activeSelf);
		Assert.Equal(row.Name1.text, panel.ShowName.text);
		Round.NoExceptions();
	}

	[Fact]
	public void GoalCountsAcrossRoundsAndStopsOnceReached()
	{
		World.StartMain();
		GameAchievementBase kills = GameRuntimeAchMgr.AllAchs.First(a => a.Id == "kill_1000");
		// 600 and 399 from two separate stats add up to 999, one short of 1000, so the goal is not
		// reached and no tip shows.
		new GamePlayRuntimeStat().AddToCache(GameStatistic.EItem.KillNum, 600);
		new GamePlayRuntimeStat().AddToCache(GameStatistic.EItem.KillNum, 399);
		Assert.False(kills.HasReached());
		Assert.Empty(Tips());

		GamePlayRuntimeStat round = new GamePlayRuntimeStat();
		round.AddToCache(GameStatistic.EItem.KillNum, 1);
		Assert.True(kills.HasReached());
		Assert.Single(Tips());

		// Five more kills after the goal is reached leave the amount at 1000 and raise no second
		// tip.
		round.AddToCache(GameStatistic.EItem.KillNum, 5);
		Assert.Equal(1000, kills.GetAmount());
		Assert.Single(Tips());
		Assert.False(GameRuntimeAchMgr.AllAchs.First(a => a.Id == "play_50").HasReached());
	}

	/// <summary>A boss killed in an arcade round counts for the round's difficulty: Mild as normal, Hard as hard, others not.</summary>
	[Theory]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Mild, "Boss001_wrap_Lizard", "kill_lizard")]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Hard, "Boss001_wrap_Lizard", "kill_lizard_hard")]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Mild, "Boss005_wrap_Chaos", null)]
	[InlineData(ArcadeLevelModeCtrl.EDifficulty.Easy, "Boss004_wrap_Punk", null)]
	public void BossKillsCountByTheRoundsDifficulty(ArcadeLevelModeCtrl.EDifficulty difficulty, string boss, string reached)
	{
		World.StartMain();
		GamePlayCtrl.Instance.ArcadeDifficulty = difficulty;
		GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
		World.Run(0.5f);

		GamePlayCtrl.Instance.RuntimeStat.AddToCacheAsArcardeEnemyDead(boss);

		// SingleOrDefault also fails the test if more than one goal were reached.
		Assert.Equal(reached, GameRuntimeAchMgr.AllAchs.SingleOrDefault(a => a.HasReached())?.Id);
		Assert.Equal(reached == null ? 0 : 1, Tips().Length);
	}

	/// <summary>An endless boss counts as a normal kill in a Lv1 boss level and as a hard one in a Lv2 level, in either phase.</summary>
	[Fact]
	public void EndlessBossKillsCountByTheBossLevelsTier()
	{
		EndlessLevelModeCtrl mode = Round.Endless();
		GamePlayRuntimeStat stat = Round.Play.RuntimeStat;
		string[] bosses = { "Boss001_wrap_Lizard", "Boss002_wrap_WolfKing", "Boss003_wrap_Millipede", "Boss004_wrap_Punk", "Boss005_wrap_Chaos" };
		foreach (EndlessLevelModeCtrl.ENextToGoType type in new[] { EndlessLevelModeCtrl.ENextToGoType.BossP1Lv1, EndlessLevelModeCtrl.ENextToGoType.BossP2Lv1, EndlessLevelModeCtrl.ENextToGoType.BossP1Lv2, EndlessLevelModeCtrl.ENextToGoType.BossP2Lv2 })
		{
			mode.NextToGoType = type;
			foreach (string boss in bosses)
			{
				stat.AddToCacheAsArcardeEnemyDead(boss);
			}
		}
		// Two of each: the four bosses with a normal count, then the five with a hard one.
		Assert.Equal("2 2 2 2", string.Join(" ", Enumerable.Range(0, 4).Select(i => stat.GetInCache(GameStatistic.EItem.BossLizardNormalKillCnt + i))));
		Assert.Equal("2 2 2 2 2", string.Join(" ", Enumerable.Range(0, 5).Select(i => stat.GetInCache(GameStatistic.EItem.BossLizardHardKillCnt + i))));
	}
}
