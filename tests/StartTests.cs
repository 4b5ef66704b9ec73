/*
 * Walks the app from launch through the logo scene to the main menu. It then checks that each menu
 * button leaves exactly one panel open, and that a purchase success is saved after a delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
	[Fact]
	public void LogoFadesThenMainMenuShowsWithItsMusicAndTheLanguageIsPickedOnlyOnce()
	{
		World.Fresh();
		Application.systemLanguage = SystemLanguage.Chinese;
		SceneManager.LoadScene(0);
		EngineHost.Step();
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);
		// The logo scene is still showing after 1.5 s and is gone by 3 s.
		World.Run(1.5f);
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);
		World.Run(1.5f);
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
		Assert.Equal(GameMainCtrl.EMainState.MainMenu, GameMainCtrl.Instance.MainState);
		Assert.True(UICanvas.Instance.PanelMain.gameObject.activeSelf);
		Assert.False(UICanvas.Instance.PanelGamePlay.gameObject.activeSelf);
		Assert.Equal("MainMenu", GameBGMCtrl.Instance.CurrentPlay.name);
		Assert.True(GameBGMCtrl.Instance.CurrentPlay.isPlaying);
		// The Chinese system language must load a table that gives real text for this key rather
		// than the _null_ marker.
		Assert.NotEqual("_null_", JsonLocalization.GetLanText("alert_not_enough_star"));

		// A later launch keeps the player's choice over the system language.
		JsonLocalization.SetUseLan("English");
		World.Restart();
		Assert.Equal("English", JsonLocalization.GetUseLan());
		Round.NoExceptions();
	}

	[Fact]
	public void EachMenuScreenOpensItsPanelAndClosesTheOthers()
	{
		World.StartMain();
		string[][] screens =
		{
			new[] { "EnterMissionPanel", "UIPanelMissions" },
			new[] { "EnterUpgradePanel", "UIPanelUpgrade" },
			new[] { "EnterUnlockPanel", "UIPanelUnlock" },
			new[] { "EnterConfigPanel", "UIPanelConfig" },
			new[] { "EnterAchievementPanel", "UIPanelAchievement" },
			new[] { "EnterGuardSubModePanel true", "UIPanelGuardSubMode" },
			new[] { "EnterMainPanel", "UIPanelMain" },
		};
		GameStatistic.SaveAddition(GameStatistic.EItem.PassTutorialCnt, 1);
		foreach (string[] screen in screens)
		{
			World.Press("UICanvas." + screen[0]);
			// GetComponentsInChildren skips inactive objects by default, so the joined distinct
			// type names match the expected name only when that panel alone is active.
			string open = string.Join(",", UICanvas.Instance.GetComponentsInChildren<UIPanel>().Select(p => p.GetType().Name).Distinct());
			Assert.Equal(screen[1], open);
		}
	}

	[Fact]
	public void PurchaseSuccessSavesNoAdsHalfASecondLater()
	{
		World.StartMain();
		GamePurchaseCtrl purchase = UICanvas.Instance.GamePurchaseCtrl;
		purchase.gameObject.SetActive(true);
		purchase.OnPurchaseSuccess();
		// Nothing is saved at 0.4 s and the flag is set by 0.6 s, so the save lands between the
		// two checks. The purchase object is also hidden by then.
		World.Run(0.4f);
		Assert.False(ADUtil.IsNoAdsPurchased());
		World.Run(0.2f);
		Assert.True(ADUtil.IsNoAdsPurchased());
		Assert.False(purchase.gameObject.activeSelf);
	}
}
