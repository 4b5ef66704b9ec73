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
}
