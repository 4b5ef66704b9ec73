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
		World.Run(1.5f);
		Assert.Equal("Logo", SceneManager.GetActiveScene().name);
		World.Run(1.5f);
		Assert.Equal("Main", SceneManager.GetActiveScene().name);
		Assert.Equal(GameMainCtrl.EMainState.MainMenu, GameMainCtrl.Instance.MainState);
		Assert.True(UICanvas.Instance.PanelMain.gameObject.activeSelf);
		Assert.False(UICanvas.Instance.PanelGamePlay.gameObject.activeSelf);
		Assert.Equal("MainMenu", GameBGMCtrl.Instance.CurrentPlay.name);
		Assert.True(GameBGMCtrl.Instance.CurrentPlay.isPlaying);
		Assert.NotEqual("_null_", JsonLocalization.GetLanText("alert_not_enough_star"));

		// A later launch keeps the player's choice over the system language.
		JsonLocalization.SetUseLan("English");
		World.Restart();
		Application.systemLanguage = SystemLanguage.English;
		Assert.Equal("English", JsonLocalization.GetUseLan());
	}

	[Fact]
	public void PurchaseSuccessSavesNoAdsHalfASecondLater()
	{
		World.StartMain();
		GamePurchaseCtrl purchase = UICanvas.Instance.GamePurchaseCtrl;
		purchase.gameObject.SetActive(true);
		purchase.OnPurchaseSuccess();
		World.Run(0.4f);
		Assert.False(ADUtil.IsNoAdsPurchased());
		World.Run(0.2f);
		Assert.True(ADUtil.IsNoAdsPurchased());
		Assert.False(purchase.gameObject.activeSelf);
	}
}
