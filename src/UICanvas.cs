/*
 * Acts as the switchboard for the game's top-level UI by holding references to its panels, tips
 * and controllers. Most Enter methods close a fixed set of panels and open one. They then set the
 * main state to MainMenu, ask GamePlayCtrl to destroy its current game play and start the menu
 * music. AdaptExit picks which menu to return to from the current play mode. RefreshAtGameBegin
 * and DispAsGameOver swap between the in-game and game-over screens. The class also runs a
 * screenshot-and-share coroutine and opens the store rating page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICanvas : MonoSingleton<UICanvas> {
	/// <summary>
	/// These references are assigned in the Inspector, and the Enter and Refresh methods
	/// dereference them directly, so any left unassigned makes the method that touches it fail.
	/// </summary>
	public UIPanelMain PanelMain;
	public UIPanelGamePlay PanelGamePlay;
	public UIPanelGameOver PanelGameOver;
	public UIPanelPause PanelPause;
	public UIPanelChooseItem PanelChooseItem;
	public UIPanelMissionComplete PanelMissionComplete;
	public UIPanelMissions PanelMissions;
	public UIPanelGuardSubMode PanelGuardSubMode;
	public UITipLevelStart TipLevelStart;
	public UITipWaveStart TipWaveStart;
	public UITutorialCtrl TutorialCtrl;
	public UICautionsCtrl CautionsCtrl;
	public UIUnlockTips UnlockTips;
	public UIAchGotTipCtrl AchGotTipCtrl;
	public UIPanelUpgrade PanelUpgrade;
	public UIPanelUnlock PanelUnlock;
	public UIPanelConfig PanelConfig;
	public UIPanelPass PanelPass;
	public UIPanelAchievement PanelAchievement;
	public UIPanelStory PanelStory;
	public UIPanelCredit PanelCredit;
	public UIPanelEndlessLevelComplete PanelEndlessLevelComplete;

	public UITipAlert TipAlert;
	public UIPanel LoadingPanel;

	public Texture2D PCCursor;
	public UnityEngine.UI.Text DebugDisp;

	public RateCtrl RateC;
	public UIForceReplaceTip ForceReplaceTip;

	public PowerPurchaseCtrl PowerPurchaseCtrl;
	public GamePurchaseCtrl GamePurchaseCtrl;

	public UIPanelRankLeaderboard PanelRankLeaderboard;

	public bool IsGifRedord = false;

	public void Start() {
		
	}

	/// <summary>
	/// Returns to the main menu. Besides the menu panels, it also closes the config panel, every
	/// tutorial through TutorialCtrl.CloseAll, and the loading panel.
	/// </summary>
	public void EnterMainPanel() {
		PanelMain.OpenPanel();
		PanelMissions.ClosePanel();
		PanelGamePlay.ClosePanel();
		PanelGameOver.ClosePanel();
		PanelMissionComplete.ClosePanel();
		PanelPause.ClosePanel();
		PanelGuardSubMode.ClosePanel();
		PanelUpgrade.ClosePanel();
		PanelConfig.ClosePanel();
		PanelPass.ClosePanel();
		PanelAchievement.ClosePanel();
		PanelUnlock.ClosePanel();
		PanelCredit.ClosePanel();
		TutorialCtrl.CloseAll();
		LoadingPanel.ClosePanel();

		// Marks the game as in the menu before discarding GamePlayCtrl's current game play, then
		// switches the music; the other menu entries use the same three-step tail.
		GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.MainMenu;
		GamePlayCtrl.Instance.DestroyCurrentGamePlay();

		GameBGMCtrl.Instance.PlayBGMByName("MainMenu");
	}
	/// <summary>
	/// Shows the mission list. Unlike EnterMainPanel, it leaves the config, tutorial and loading
	/// panels as they are.
	/// </summary>
	public void EnterMissionPanel() {
		PanelMain.ClosePanel();
		PanelMissions.OpenPanel();
		PanelGamePlay.ClosePanel();
		PanelGameOver.ClosePanel();
		PanelMissionComplete.ClosePanel();
		PanelPause.ClosePanel();
		PanelGuardSubMode.ClosePanel();
		PanelUpgrade.ClosePanel();
		PanelPass.ClosePanel();
		PanelAchievement.ClosePanel();
		PanelCredit.ClosePanel();
		PanelUnlock.ClosePanel();

		GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.MainMenu;
		GamePlayCtrl.Instance.DestroyCurrentGamePlay();

		GameBGMCtrl.Instance.PlayBGMByName("MainMenu");
	}
	/// <summary>
	/// Opens the defense sub-mode menu only once the PassTutorialCnt statistic is above zero;
	/// otherwise it hands off to PanelGuardSubMode.StartAsTutorial and changes nothing else. The
	/// two flags pick which view of that panel is shown. If both are true, the defense option view
	/// is applied first and the endless view second.
	/// </summary>
	public void EnterGuardSubModePanel(bool goAracadeMode = false, bool goEndlessMode=false) {
		if (GameStatistic.GetStatNumber(GameStatistic.EItem.PassTutorialCnt) > 0) {
			PanelMain.ClosePanel();
			PanelMissions.ClosePanel();
			PanelGamePlay.ClosePanel();
			PanelGameOver.ClosePanel();
			PanelMissionComplete.ClosePanel();
			PanelPause.ClosePanel();

			PanelUpgrade.ClosePanel();
			PanelPass.ClosePanel();
			PanelAchievement.ClosePanel();
			PanelCredit.ClosePanel();
			PanelUnlock.ClosePanel();
			PanelCredit.ClosePanel();

			LoadingPanel.ClosePanel();

			PanelGuardSubMode.OpenPanel();

			if (goAracadeMode) {
				PanelGuardSubMode.ShowAsDefenseOptionSelect();
			}
            if (goEndlessMode)
            {
                PanelGuardSubMode.ShowEndlessMode();
            }

            GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.MainMenu;
			GamePlayCtrl.Instance.DestroyCurrentGamePlay();

			GameBGMCtrl.Instance.PlayBGMByName("MainMenu");
		} else {
			PanelGuardSubMode.StartAsTutorial();
		}
	}
	public void EnterUpgradePanel() {
		PanelMain.ClosePanel();
		PanelMissions.ClosePanel();
		PanelGamePlay.ClosePanel();
		PanelGameOver.ClosePanel();
		PanelMissionComplete.ClosePanel();
		PanelPause.ClosePanel();
		PanelGuardSubMode.ClosePanel();
		PanelPass.ClosePanel();
		PanelAchievement.ClosePanel();
		PanelCredit.ClosePanel();
		PanelUnlock.ClosePanel();
		PanelUpgrade.OpenPanel();

		GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.MainMenu;
		GamePlayCtrl.Instance.DestroyCurrentGamePlay();

		GameBGMCtrl.Instance.PlayBGMByName("MainMenu");
	}

	public void EnterUnlockPanel() {
		PanelMain.ClosePanel();
		PanelMissions.ClosePanel();
		PanelGamePlay.ClosePanel();
		PanelGameOver.ClosePanel();
		PanelMissionComplete.ClosePanel();
		PanelPause.ClosePanel();
		PanelGuardSubMode.ClosePanel();
		PanelPass.ClosePanel();
		PanelAchievement.ClosePanel();
		PanelCredit.ClosePanel();
		PanelUpgrade.ClosePanel();
		PanelUnlock.OpenPanel();

		GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.MainMenu;
		GamePlayCtrl.Instance.DestroyCurrentGamePlay();

		GameBGMCtrl.Instance.PlayBGMByName("MainMenu");
	}

	/// <summary>
	/// Another entry point that goes straight to the unlock panel.
	/// </summary>
	public void EnterResearch() {
		EnterUnlockPanel();
	}

	public void EnterConfigPanel() {
		Debug.Log("EnterConfigPanel");
		PanelMain.ClosePanel();
		PanelMissions.ClosePanel();
		PanelGamePlay.ClosePanel();
		PanelGameOver.ClosePanel();
		PanelMissionComplete.ClosePanel();
		PanelPause.ClosePanel();
		PanelGuardSubMode.ClosePanel();
		PanelUpgrade.ClosePanel();
		PanelPass.ClosePanel();
		PanelAchievement.ClosePanel();
		PanelUnlock.ClosePanel();
		PanelCredit.ClosePanel();
		PanelConfig.OpenPanel();

		GameMainCtrl.Instance.MainState = GameMainCtrl.EMainState.MainMenu;
		GamePlayCtrl.Instance.DestroyCurrentGamePlay();

		GameBGMCtrl.Instance.PlayBGMByName("MainMenu");
	}

	/// <summary>
	/// Unlike the other Enter methods, this one leaves MainState, the current game play and the
	/// music unchanged.
	/// </summary>
	public void EnterAchievementPanel() {
		PanelMain.ClosePanel();
		PanelMissions.ClosePanel();
		PanelGamePlay.ClosePanel();
		PanelGameOver.ClosePanel();
		PanelMissionComplete.ClosePanel();
		PanelPause.ClosePanel();
		PanelGuardSubMode.ClosePanel();
		PanelUpgrade.ClosePanel();
		PanelPass.ClosePanel();
		PanelConfig.ClosePanel();
		PanelCredit.ClosePanel();
		PanelUnlock.ClosePanel();

		PanelAchievement.OpenPanel();
	}

	/// <summary>
	/// Chooses where to go after a run. A tutorial arcade level returns to the main menu and any
	/// other arcade level to the sub-mode menu in defense option view. Endless goes to the endless
	/// view, and any other mode, such as Mission, goes to the plain sub-mode menu. Every branch
	/// except the tutorial one still passes through the PassTutorialCnt check in
	/// EnterGuardSubModePanel.
	/// </summary>
	public void AdaptExit() {
		if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade)
        {
			if (GamePlayCtrl.Instance.ArcadeLevelMode.IsTutorial)
			{
				EnterMainPanel();
			}
			else
			{
				EnterGuardSubModePanel(true);
			}
		} else if (GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Endless)
        {
			EnterGuardSubModePanel(false,true);
		}
        else {
			EnterGuardSubModePanel();
		}
	}
	/// <summary>
	/// Prepares the screen for a level that is starting: closes the menus, then opens the in-game
	/// panel and refreshes its contents, starting HP and level number.
	/// </summary>
	public void RefreshAtGameBegin() {
		PanelMain.ClosePanel();
		PanelMissions.ClosePanel();
		PanelGameOver.ClosePanel();

		// When the dev flag LastLevelArcadeItemChoose is set, the item choice panel and the
		// endless level complete panel are left as they were instead of being closed.
		if (GamePlayCtrl.Instance.Dev.LastLevelArcadeItemChoose == false) {
			PanelChooseItem.ClosePanel();
            PanelEndlessLevelComplete.ClosePanel();
        }
		
		PanelMissionComplete.ClosePanel();
		
		PanelPause.ClosePanel();
		PanelGuardSubMode.ClosePanel();
		PanelUpgrade.ClosePanel();
		PanelCredit.ClosePanel();
		PanelConfig.ClosePanel();
		PanelGamePlay.OpenPanel();
		PanelGamePlay.RefreshPanel();
		PanelGamePlay.RefreshHPAsGameStart();
		PanelGamePlay.RefreshLevelNumber();
	}

	/// <summary>
	/// Replaces the in-game panel and any between-level panels with the game-over panel, then
	/// refreshes that panel's contents.
	/// </summary>
	public void DispAsGameOver() {

		PanelMain.ClosePanel();
		PanelGamePlay.ClosePanel();
		PanelChooseItem.ClosePanel();
		PanelEndlessLevelComplete.ClosePanel();
		PanelMissionComplete.ClosePanel();
		PanelPause.ClosePanel();
		PanelGuardSubMode.ClosePanel();
		PanelUpgrade.ClosePanel();
		PanelCredit.ClosePanel();
		PanelConfig.ClosePanel();

		PanelGameOver.OpenPanel();
		PanelGameOver.RefreshPanel();
	}

	public void ShowForceReplaceTip() {
		ForceReplaceTip.ShowAndDoReplace();
	}

	public void ShareMe() {
		StartCoroutine(TakeSSAndShare());
	}

	/// <summary>
	/// Waits for the end of the frame because ReadPixels copies from the current render target and
	/// would otherwise capture a frame that is not finished drawing.
	/// </summary>
	IEnumerator TakeSSAndShare() {

		yield return new WaitForEndOfFrame();

		// Sized to the full screen, in RGB24 with no mipmaps, so the capture carries no alpha
		// channel.
		var ssTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		ssTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		ssTexture.Apply();

		// The file has a fixed name in the temporary cache, so each share overwrites the previous
		// screenshot.
		string filePath = System.IO.Path.Combine(Application.temporaryCachePath, "DarkZoneDefense_share.png");
		System.IO.File.WriteAllBytes(filePath, ssTexture.EncodeToPNG());

		// Destroyed explicitly once encoded, since Unity textures are not released by garbage
		// collection alone.
		Destroy(ssTexture);

		// NativeShare passes the saved file to the platform share sheet, with a localized subject
		// and text.
		new NativeShare().AddFile(filePath)
			.SetSubject(JsonLocalization.GetLanText("panel_share_name")).SetText(JsonLocalization.GetLanText("panel_share_text"))
			.Share();

	}

	/// <summary>
	/// Uses the market URL scheme, which Android store apps handle.
	/// </summary>
	public void RateMyApp() {
		Application.OpenURL("market://details?id=studio.QuadaVik.DarkZoneDefense");

	}
	
}
