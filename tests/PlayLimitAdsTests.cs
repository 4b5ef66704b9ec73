/*
 * Checks the play limit kept by PlayLimitMgr and the rewarded-video and purchase paths that refill
 * it. SetClockStart writes the saved countdown start directly, so regeneration is tested without
 * waiting. UseAllPlays spends the plays left and proves the next cost fails.
 * Advertisement.MakeReady sets the video ready with the result that a watch then gets, so each
 * watch is prepared before its press.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Job 13: the play limit regenerates over time; videos and the purchase (stand-ins unpaid, not ready).</summary>
public class PlayLimitAdsTests
{
	const string Video = "rewardedVideo";

	/// <summary>
	/// Backdates the saved countdown start by the given seconds, and the manager works out
	/// regeneration from it.
	/// </summary>
	static void SetClockStart(int secondsAgo)
	{
		GameSave.SetInt("PL_COUNTDOWN_START_AT", PlayLimitMgr.GetTimeStampNow() - secondsAgo);
	}

	/// <summary>
	/// left must equal the plays remaining: exactly that many costs succeed and one more fails, for
	/// example 4 after a round start has taken one.
	/// </summary>
	static void UseAllPlays(int left = 5)
	{
		for (int i = 0; i < left; i++)
		{
			Assert.True(PlayLimitMgr.Instance.CostPL());
		}
		Assert.False(PlayLimitMgr.Instance.CostPL());
	}

	[Fact]
	public void WithNoPlaysLeftArcadeOffersAVideoThatRestoresPlays()
	{
		World.StartMain();
		GameStatistic.SaveAddition(GameStatistic.EItem.PassTutorialCnt, 1);
		UseAllPlays();
		World.Press("UICanvas.EnterGuardSubModePanel true");
		World.Press("UIArcadeModeOptionCtrl.StartArcade");

		PowerPurchaseCtrl power = UICanvas.Instance.PowerPurchaseCtrl;
		Assert.True(power.gameObject.activeSelf);
		Assert.Equal("+5", power.PowerVideoAward.text);
		Assert.Null(GamePlayCtrl.Instance.GamePlay);

		World.Press("PowerPurchaseCtrl.WatchVideo");
		// With no video ready, an alert shows, no plays are given, and the alert is gone within
		// 2.3 s.
		Assert.Equal(JsonLocalization.GetLanText("alert_video_not_ready"), UICanvas.Instance.TipAlert.AlertInfo.text);
		Assert.Equal(0, PlayLimitMgr.Instance.GetLeftPL());
		World.Run(2.3f);
		Assert.False(UICanvas.Instance.TipAlert.gameObject.activeSelf);

		Advertisement.MakeReady(Video, ShowResult.Finished);
		World.Press("PowerPurchaseCtrl.WatchVideo");
		// A finished video gives 5 plays and closes the purchase panel.
		Assert.Equal(5, PlayLimitMgr.Instance.GetLeftPL());
		Assert.False(power.gameObject.activeSelf);
		Round.NoExceptions();
	}

	/// <summary>An arcade start takes one of the five plays; a retry with none left opens the power purchase, not a round.</summary>
	[Fact]
	public void AnArcadeStartTakesAPlayAndARetryWithNoneLeftOpensThePowerPurchase()
	{
		Round.Arcade();
		// Round.Arcade took one of the five plays, so 4 remain. After game over, a restart must
		// keep the ended round and open the purchase.
		UseAllPlays(4);
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelGameOver), 60));
		GameObject ended = Round.Play.GamePlay;
		World.Press("GamePlayCtrl.RestartGame");
		World.Run(0.1f);
		Assert.True(UICanvas.Instance.PowerPurchaseCtrl.gameObject.activeSelf);
		Assert.Same(ended, Round.Play.GamePlay);
	}

	[Fact]
	public void WithNoPlaysLeftEndlessOpensThePowerPurchaseAndStartsNoRound()
	{
		Round.Menu();
		GameStatistic.SaveAddition(GameStatistic.EItem.PassNormalCnt, 1);
		UseAllPlays();
		World.Press("UICanvas.EnterGuardSubModePanel false true");
		World.Press("UIEndlessModeCtrl.StartEndless");
		World.Run(0.1f);
		Assert.True(UICanvas.Instance.PowerPurchaseCtrl.gameObject.activeSelf);
		Assert.Null(GamePlayCtrl.Instance.GamePlay);
	}

	[Fact]
	public void PlaysComeBackOneEachHalfHourUpToFive()
	{
		World.StartMain();
		PlayLimitMgr limit = PlayLimitMgr.Instance;
		UseAllPlays();
		Assert.False(limit.CanPlayByLimit());
		// Backdating by 1800 s regenerates one play.
		SetClockStart(1800);
		Assert.True(limit.CanPlayByLimit());
		Assert.Equal(1, limit.GetLeftPL());

		// At 4000 s, two more periods of 1800 s bring the total to 3, with 400 s into the next
		// period. That leaves 1400 s, shown as 23:20; the start moves forward by the 3600 s used
		// up, so a second read still gives 3.
		SetClockStart(4000);
		int start = limit.GetCountdownStartAt();

		PlayLimitMgr.PLInfo info = limit.GetPLInfo();
		Assert.Equal(3, info.LeftPL);
		Assert.Equal(1400, info.NextRegenSec);
		Assert.Equal("(23:20)", info.NextRegenDisp);
		Assert.Equal(start + 3600, limit.GetCountdownStartAt());
		Assert.Equal(3, limit.GetPLInfo().LeftPL);

		// Ten hours fills to the cap of 5 with an empty countdown text, and AddLeftPL past the cap
		// stays at 5.
		SetClockStart(10 * 3600);
		info = limit.GetPLInfo();
		Assert.Equal(5, info.LeftPL);
		Assert.Equal("", info.NextRegenDisp);
		limit.AddLeftPL(3);
		Assert.Equal(5, limit.GetLeftPL());
	}

	[Fact]
	public void OnlyThePlayTakenFromFullRestartsTheClock()
	{
		World.StartMain();
		PlayLimitMgr limit = PlayLimitMgr.Instance;
		// At full, the clock start is stale, and spending the first play restarts it at now. A
		// cost from 4 left keeps the backdated start, with one second of drift allowed.
		limit.GetPLInfo();
		SetClockStart(1000);
		limit.CostPL();
		Assert.InRange(PlayLimitMgr.GetTimeStampNow() - limit.GetCountdownStartAt(), 0, 1);

		SetClockStart(1000);
		limit.CostPL();
		Assert.Equal(3, limit.GetLeftPL());
		Assert.InRange(PlayLimitMgr.GetTimeStampNow() - limit.GetCountdownStartAt(), 1000, 1001);
	}

	/// <summary>The award the panel shows and the video gives falls with the plays made: 5, 3, 2, then 1.</summary>
	[Theory]
	[InlineData(12, 5)]
	[InlineData(13, 3)]
	[InlineData(21, 2)]
	[InlineData(31, 1)]
	public void VideoAwardFallsWithPlaysMade(int playTimes, int award)
	{
		// PlayTimes 12 gives an award of 5, 13 gives 3, 21 gives 2 and 31 gives 1.
		World.StartMain();
		GameStatistic.SaveAddition(GameStatistic.EItem.PlayTimes, playTimes);
		UseAllPlays();
		UICanvas.Instance.PowerPurchaseCtrl.gameObject.SetActive(true);
		Assert.Equal("+" + award, UICanvas.Instance.PowerPurchaseCtrl.PowerVideoAward.text);

		Advertisement.MakeReady(Video, ShowResult.Finished);
		World.Press("PowerPurchaseCtrl.WatchVideo");
		Assert.Equal(award, PlayLimitMgr.Instance.GetLeftPL());
	}

	[Fact]
	public void SkippedVideoGivesNothingAndAFailedOneTellsThePlayer()
	{
		World.StartMain();
		UseAllPlays();
		UICanvas.Instance.PowerPurchaseCtrl.gameObject.SetActive(true);
		// A skipped video gives nothing and shows no alert. A failed one alerts and keeps the
		// purchase panel open.
		Advertisement.MakeReady(Video, ShowResult.Skipped);
		World.Press("PowerPurchaseCtrl.WatchVideo");
		Assert.Equal(0, PlayLimitMgr.Instance.GetLeftPL());
		Assert.False(UICanvas.Instance.TipAlert.gameObject.activeSelf);

		Advertisement.MakeReady(Video, ShowResult.Failed);
		World.Press("PowerPurchaseCtrl.WatchVideo");
		Assert.Equal(0, PlayLimitMgr.Instance.GetLeftPL());
		Assert.True(UICanvas.Instance.TipAlert.gameObject.activeSelf);
		Assert.True(UICanvas.Instance.PowerPurchaseCtrl.gameObject.activeSelf);

		// ShowPurchase swaps in the game purchase panel and buys nothing.
		World.Press("PowerPurchaseCtrl.ShowPurchase");
		Assert.True(UICanvas.Instance.GamePurchaseCtrl.gameObject.activeSelf);
		Assert.False(UICanvas.Instance.PowerPurchaseCtrl.gameObject.activeSelf);
		Assert.False(ADUtil.IsNoAdsPurchased());
	}

	/// <summary>What only the store, the ad network, the clock or the save calls is refused to a press.</summary>
	[Fact]
	public void APressCannotBuyNoAdsOrGivePlaysOrStars()
	{
		World.StartMain();
		UseAllPlays();
		UICanvas.Instance.GamePurchaseCtrl.gameObject.SetActive(true); // on screen, as ShowPurchase opens it
		// Each of these names an action the press list refuses, so each must throw even with the
		// purchase panel shown; after a second, no-ads, plays and stars are unchanged.
		foreach (string press in new[] { "GamePurchaseCtrl.OnPurchaseSuccess", "GamePurchaseCtrl.Invoke DoOnPurchaseSuccess 0", "PlayLimitMgr.AddLeftPL 5", "ADUtil.SaveNoAdsPurchased", "GameGlobalData.AddStars 50000", "GamePlayCtrl.StartGame Arcade" })
		{
			Assert.Throws<ArgumentException>(() => World.Press(press));
		}
		World.Run(1);
		Assert.False(ADUtil.IsNoAdsPurchased());
		Assert.Equal(0, PlayLimitMgr.Instance.GetLeftPL());
		Assert.Equal(0, GameGlobalData.StarAmount);
	}

	[Fact]
	public void ResearchGiftVideoGivesStarsThenRestsTenMinutes()
	{
		World.StartMain();
		World.Press("UICanvas.EnterUnlockPanel");
		UIPanelUnlock panel = UICanvas.Instance.PanelUnlock;
		// The gift button shows only once a video is ready, checked after 1.1 s. A watched gift
		// gives 200 stars and the panel count follows. Afterwards the button stays hidden for 600
		// s even with a video ready.
		World.Run(1.1f);
		Assert.False(panel.ADGiftButton.activeSelf);

		Advertisement.MakeReady(Video, ShowResult.Finished);
		World.Run(1.1f);
		Assert.True(panel.ADGiftButton.activeSelf);
		ADUtil.Instance.ShowFreeAwardVideo();
		Assert.Equal(200, GameGlobalData.StarAmount);
		World.Run(1.1f);
		Assert.Equal("200", panel.TxtStarNumber.text);

		Advertisement.MakeReady(Video, ShowResult.Finished);
		World.Run(1.1f);
		Assert.False(panel.ADGiftButton.activeSelf);
		World.Run(600);
		Assert.True(panel.ADGiftButton.activeSelf);
		ADUtil.Instance.ShowFreeAwardVideo();
		Assert.Equal(400, GameGlobalData.StarAmount);
	}
}
