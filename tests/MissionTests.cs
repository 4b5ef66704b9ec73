/*
 * Plays mission mode from the mission pages. It covers the page lock states and a full first
 * mission through its complete panel, then the move to mission 2. It also checks the stored
 * completed maximum and the score formula with its HP terms. Progress lives in MissionModeCtrl's
 * static state, ToGoMissionNumber and the completed maximum, which outlasts panel changes. Star
 * banking is checked by reading GameGlobalData.StarAmount before and after each navigation.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Job 4: the mission pages, a mission's waves, its complete panel and the next mission.</summary>
public class MissionTests
{
	[Fact]
	public void TheFirstMissionsWavesEndOnTheCompletePanelWhichBanksItsStarsOnce()
	{
		Round.Menu();
		World.Press("UICanvas.EnterMissionPanel");
		UIPanelMissions panel = UICanvas.Instance.PanelMissions;
		// The first page lists missions 1 to 10, and only mission 1 is open; equipment stays
		// locked until a mission is completed.
		Assert.Equal("1 - 10", panel.TxtRange.text);
		UIMissionItem[] items = panel.MissionBlockGrids.GetComponentsInChildren<UIMissionItem>();
		Assert.True(items[0].Btn.interactable);
		Assert.False(items[1].Btn.interactable);
		Assert.True(items[1].LockMask.activeSelf);
		Assert.False(panel.BtnEquipment.interactable);
		Assert.True(panel.EquipmentLockMask.activeSelf);
		Assert.Throws<ArgumentException>(() => World.Press("UIMissionItem:4.StartTheMission")); // locked: its button is disabled
		// The refused press leaves no round started.
		Assert.Null(Round.Play.GamePlay);
		Assert.True(Round.Open(panel));

		World.Press("UIMissionItem.StartTheMission");
		World.Run(0.1f);
		MissionCtrl mission = Round.Play.MissionMode.CurrMission;
		Assert.Equal(1, MissionModeCtrl.ToGoMissionNumber);
		Assert.Equal(2, mission.Waves.Length);
		// Firing clears both waves within 30 s, and the single hit costs one HP.
		World.Press("PlayerInputCtrl.Fire");
		Round.Play.Player.OnHit((Enemy)null, false); // one HP lost: a score of 2
		Assert.True(Round.Until(() => Round.Open(UICanvas.Instance.PanelMissionComplete), 30));

		UIPanelMissionComplete complete = UICanvas.Instance.PanelMissionComplete;
		int stars = GameGlobalData.StarAmount;
		Assert.Equal(1 + 5, stars); // its config's award of 1 and the five enemies of its two waves, a star each
		Assert.Equal("+" + stars, complete.TxtGetStarNumber.text);
		Assert.True(complete.NextMissionBtn.activeSelf);
		Assert.False(Round.Open(UICanvas.Instance.PanelGamePlay));
		// Completing mission 1 stores 1 as the maximum and a mission score of 2, shown as two lit
		// stars.
		Assert.Equal(1, MissionModeCtrl.GetMaxCompletedLevel());
		Assert.Equal(2, MissionModeCtrl.GetMissionScore(1));
		Assert.Equal(2, GameScenes.Lit(complete.MissionScoreStarCtrl));

		// NextMission starts mission 2 without banking the stars again, and neither does reopening
		// the pages. Mission 2 and equipment then open, while mission 3 stays locked.
		World.Press("UIPanelMissionComplete.NextMission");
		World.Run(0.1f);
		Assert.Equal(2, MissionModeCtrl.ToGoMissionNumber);
		Assert.Equal(2, Round.Play.MissionMode.CurrMission.MissionNumber);
		Assert.Equal(stars, GameGlobalData.StarAmount);
		World.Press("UICanvas.EnterMissionPanel");
		Assert.Equal(stars, GameGlobalData.StarAmount);
		Assert.True(items[1].Btn.interactable);
		Assert.Equal(2, GameScenes.Lit(items[0].Scores));
		Assert.False(items[2].Btn.interactable);
		Assert.True(panel.BtnEquipment.interactable);
		Assert.False(panel.EquipmentLockMask.activeSelf);
		Round.NoExceptions();
	}

	[Fact]
	public void TheLastMissionHasNoNextAndTheCompletedMaximumNeverDrops()
	{
		World.Fresh();
		// The maximum is set to 5 with mission 3 played, and refreshing keeps 5 because the stored
		// maximum only rises. At MaxMissionNumber there is no next mission, SetToNextMission stays
		// there, and refreshing raises the maximum to it.
		MissionModeCtrl.SetMaxCompletedLevel(5);
		MissionModeCtrl.ToGoMissionNumber = 3;
		MissionModeCtrl.RefreshMaxCompletedLevel();
		Assert.Equal(5, MissionModeCtrl.GetMaxCompletedLevel());
		Assert.True(MissionModeCtrl.HasNextMission());
		MissionModeCtrl.ToGoMissionNumber = MissionModeCtrl.MaxMissionNumber;
		Assert.False(MissionModeCtrl.HasNextMission());
		MissionModeCtrl.SetToNextMission();
		Assert.Equal(MissionModeCtrl.MaxMissionNumber, MissionModeCtrl.ToGoMissionNumber);
		MissionModeCtrl.RefreshMaxCompletedLevel();
		Assert.Equal(MissionModeCtrl.MaxMissionNumber, MissionModeCtrl.GetMaxCompletedLevel());
	}

	/// <summary>A mission scores 3 less the HP lost, a point more on mission 2, and never below 1; a hit in
	/// mission 2 shows its tips, a hit in arcade after it doesn't.</summary>
	[Fact]
	public void MissionTwoScoresAPointMoreNoScoreFallsBelowOneAndOnlyItsHitsShowItsTips()
	{
		Round.Menu();
		MissionModeCtrl.SetMaxCompletedLevel(1);
		World.Press("UICanvas.EnterMissionPanel");
		UICanvas.Instance.PanelMissions.MissionBlockGrids.GetComponentsInChildren<UIMissionItem>()[1].StartTheMission();
		World.Run(0.1f);
		// Mission 2 at full HP scores 3 + 1 = 4. At 1 HP of 5 the formula gives 3 − 4 + 1 = 0,
		// which is raised to 1.
		Assert.Equal(4, Round.Play.MissionMode.GetMissionScore());
		Round.Play.Player.OnHit((Enemy)null, false);
		// The 1.2 s run gives the hit's tips time to appear.
		World.Run(1.2f);
		Assert.True(Tip("Mission2SelfProtection") && Tip("Mission2Led"));
		Round.Play.Player.MaxHP = 5;
		Round.Play.Player.CurrentHP = 1;
		Assert.Equal(1, Round.Play.MissionMode.GetMissionScore());

		Round.Arcade();
		MissionModeCtrl.ToGoMissionNumber = 2; // still the mission last chosen
		Round.Play.Player.OnHit((Enemy)null, false);
		World.Run(1.2f);
		Assert.False(Tip("Mission2SelfProtection") || Tip("Mission2Led"));
	}

	/// <summary>
	/// transform.Find returns null for an absent child, so a wrong name throws here rather than
	/// returning false.
	/// </summary>
	static bool Tip(string name)
	{
		return UICanvas.Instance.TutorialCtrl.transform.Find(name).gameObject.activeSelf;
	}
}
