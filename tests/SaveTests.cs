/*
 * Checks that progress made in one run is read back after World.Restart, and that round statistics
 * join the saved totals only through SaveCaches. The first test changes stars, an unlock, a kill
 * count, music mute and language in a single run, then restarts and reads each value back. The
 * second follows a round cache through two saves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 12: stars, stats, unlocks and settings kept across restarts.</summary>
public class SaveTests
{
	[Fact]
	public void StarsStatsUnlocksAndSettingsSurviveARestart()
	{
		World.StartMain();
		// The 1150 stars pay the 1000 unlock price of SIAttUp, which leaves the 150 checked after
		// the restart.
		GameGlobalData.AddStars(1150);
		World.Press("UICanvas.EnterUnlockPanel");
		World.Run(0.1f);
		Program.All(typeof(UIUnlockResearchItem)).Cast<UIUnlockResearchItem>().First(r => r.ItemName == "SIAttUp").PurchaseUnlock();
		GamePlayRuntimeStat round = new GamePlayRuntimeStat();
		round.AddToCache(GameStatistic.EItem.KillNum, 7);
		round.SaveCaches();
		World.Press("UICanvas.EnterConfigPanel");
		World.Find<ToggleBGMMute>().UIToggle.isOn = true;
		World.Find<UILanguageCtrl>().ScrollFocus.FocusNext();

		World.Restart();

		Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(150, GameGlobalData.StarAmount);
		Assert.Equal(7, GameStatistic.GetStatNumber(GameStatistic.EItem.KillNum));
		Assert.True(new SIAttUp().HasUnlocked());
		// One unlock already made raises the next item's unlock price from 1000 to 1500.
		Assert.Equal(1500, new SIBackLight().GetUnlockPrice());
		Assert.True(GameBGMCtrl.Instance.CurrentPlay.mute);
		Assert.Equal("English", JsonLocalization.GetUseLan());
		// Two launches, the start and the restart, each count as one app open.
		Assert.Equal(2, GameStatistic.GetStatNumber(GameStatistic.EItem.GameAppOpenCnt));
		Round.NoExceptions();
	}

	[Fact]
	public void RoundCountsAddToTheSavedTotalsOnceEach()
	{
		World.StartMain();
		GameStatistic.SaveAddition(GameStatistic.EItem.KillNum, 10);
		GamePlayRuntimeStat round = new GamePlayRuntimeStat();
		round.AddToCache(GameStatistic.EItem.KillNum, 2);
		round.AddToCache(GameStatistic.EItem.KillNum, 3);
		round.AddToCache(GameStatistic.EItem.InjuredCnt, -1);
		Assert.Equal(5, round.GetInCache(GameStatistic.EItem.KillNum));
		Assert.Equal(10, GameStatistic.GetStatNumber(GameStatistic.EItem.KillNum));

		round.SaveCaches();
		// The second save adds nothing because the first one leaves the cache at 0, so the total
		// is 10 + 5 = 15, not 20.
		round.SaveCaches();

		Assert.Equal(15, GameStatistic.GetStatNumber(GameStatistic.EItem.KillNum));
		Assert.Equal(0, round.GetInCache(GameStatistic.EItem.KillNum));
		Assert.Equal(0, GameStatistic.GetStatNumber(GameStatistic.EItem.InjuredCnt));
	}
}
