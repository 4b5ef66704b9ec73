/*
 * Drives the main menu's share and rate buttons through World.Press and checks what they hand to
 * NativeShare and Application. It then checks whether the rate popup is shown across runs.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Job 19: sharing a screenshot and rating the app.</summary>
public class ShareRateTests
{
	[Fact]
	public void ShareWritesTheScreenshotAndHandsItToTheShareSheetAndRateOpensTheStore()
	{
		World.StartMain();
		// Kept so that NotSame below proves the button made a new share rather than leaving an
		// older one in place.
		NativeShare before = NativeShare.LastShared;
		World.Press("UICanvas.ShareMe");
		World.Run(0.1f);

		NativeShare shared = NativeShare.LastShared;
		Assert.NotSame(before, shared);
		string file = Assert.Single(shared.Files);
		Assert.Equal(Application.temporaryCachePath, Path.GetDirectoryName(file));
		Assert.Equal(JsonLocalization.GetLanText("panel_share_name"), shared.Subject);
		Assert.Equal(JsonLocalization.GetLanText("panel_share_text"), shared.Text);

		World.Press("UICanvas.RateMyApp");
		Assert.StartsWith("market://details?id=", Application.LastOpenedURL);
		Round.NoExceptions();
	}

	[Fact]
	public void RatePopupShowsOnTheMainMenuUntilLaterForThisRunOrNeverForGood()
	{
		World.StartMain();
		Assert.True(UICanvas.Instance.RateC.gameObject.activeSelf);
		Assert.True(UICanvas.Instance.RateC.Buttons.activeSelf);
		// Later hides the popup only for this run. It stays hidden after leaving and re-entering
		// the main panel but returns after a restart, while Never holds across restarts.
		World.Press("RateCtrl.SetLaterShow");
		World.Press("UICanvas.EnterUpgradePanel");
		World.Press("UICanvas.EnterMainPanel");
		Assert.False(UICanvas.Instance.RateC.gameObject.activeSelf);

		World.Restart();
		Assert.True(UICanvas.Instance.RateC.gameObject.activeSelf);
		World.Press("RateCtrl.SetNeverShow");
		World.Restart();
		Assert.False(UICanvas.Instance.RateC.gameObject.activeSelf);
	}
}
