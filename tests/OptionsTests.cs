/*
 * Checks the config panel's rows and the localization lookups. RowOf reaches each row by finding a
 * component of the row's type and taking the UIOptionAreaCtrl on the same object; Confirm on it
 * acts like a key press on that row. Persistence is checked with World.Restart, after which each
 * saved value must both take effect at start and show in its toggle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 14: the options screen (switches, resolution, language) and the localized texts.</summary>
public class OptionsTests
{
	/// <summary>
	/// The row's type component and its UIOptionAreaCtrl must sit on the same GameObject; otherwise
	/// GetComponent returns null.
	/// </summary>
	static UIOptionAreaCtrl RowOf<T>() where T : Component
	{
		return World.Find<T>().GetComponent<UIOptionAreaCtrl>();
	}

	[Fact]
	public void OptionSwitchesConfirmedFromTheKeysApplyAndPersist()
	{
		World.StartMain();
		World.Press("UICanvas.EnterConfigPanel");
		// The defaults are music on, vibration on, full screen and a fixed joystick; each Confirm
		// below flips one of them.
		Assert.False(World.Find<ToggleBGMMute>().UIToggle.isOn);
		Assert.True(World.Find<ToggleVibrate>().UIToggle.isOn);
		Assert.True(World.Find<ToggleFullScreen>().UIToggle.isOn);
		Assert.False(World.Find<ToggleDynamicJoystick>().UIToggle.isOn);

		RowOf<ToggleBGMMute>().Confirm();
		RowOf<ToggleVibrate>().Confirm();
		RowOf<ToggleFullScreen>().Confirm();
		RowOf<ToggleDynamicJoystick>().Confirm();

		Assert.True(GameBGMCtrl.Instance.CurrentPlay.mute);
		Assert.False(ToggleVibrate.IsUsingVibrate());
		Assert.False(Screen.fullScreen);
		Assert.True(ToggleDynamicJoystick.IsUsingDynamicJoystick());

		World.Restart();
		Assert.True(GameBGMCtrl.Instance.CurrentPlay.mute);
		World.Press("UICanvas.EnterConfigPanel");
		Assert.True(World.Find<ToggleBGMMute>().UIToggle.isOn);
		Assert.False(World.Find<ToggleVibrate>().UIToggle.isOn);
		Assert.False(World.Find<ToggleFullScreen>().UIToggle.isOn);
		Assert.True(World.Find<ToggleDynamicJoystick>().UIToggle.isOn);

		// A track started while muted stays muted, and unmuting acts on whatever track is current,
		// so BattleNormal keeps playing.
		GameBGMCtrl.Instance.PlayBGMByName("BattleNormal");
		Assert.True(GameBGMCtrl.Instance.CurrentPlay.mute);
		RowOf<ToggleBGMMute>().Confirm();
		Assert.False(GameBGMCtrl.Instance.CurrentPlay.mute);
		Assert.Equal("BattleNormal", GameBGMCtrl.Instance.CurrentPlay.name);
		Round.NoExceptions();
	}

	[Fact]
	public void VibrationOptionGovernsThePlayersShake()
	{
		World.StartMain();
		// With vibration on, starting a round and the direct call together add two to the count.
		// With vibration off, the same steps add nothing, so the count stays at shakes + 2.
		int shakes = Handheld.VibrateCount;
		GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
		World.Run(0.5f);
		GamePlayCtrl.Instance.Player.Vibrate();
		World.Run(0.3f);
		Assert.Equal(shakes + 2, Handheld.VibrateCount);

		World.Press("UICanvas.EnterConfigPanel");
		RowOf<ToggleVibrate>().Confirm();
		GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
		World.Run(0.5f);
		GamePlayCtrl.Instance.Player.Vibrate();
		World.Run(0.3f);
		Assert.Equal(shakes + 2, Handheld.VibrateCount);
	}

	[Fact]
	public void ResolutionListHoldsTheLargestModeThenPresetsThatFitAndTheChoiceIsKept()
	{
		World.StartMain();
		World.Press("UICanvas.EnterConfigPanel");
		// The first row is the largest display mode, followed by presets that fit within it, so
		// 1920x1200 is left out; the list has 11 rows.
		UIResolutionItem[] rows = World.Find<UIResolutionOptions>().GLG.GetComponentsInChildren<UIResolutionItem>();
		Assert.Equal("1920x1080 (Max)", rows[0].TxtHighLight.text);
		Assert.Equal("1680x1050 (16:10)", rows[1].TxtHighLight.text);
		Assert.Equal("1024x768 (4:3)", rows.Last().TxtHighLight.text);
		Assert.Equal(11, rows.Length);
		Assert.DoesNotContain(rows, r => r.TxtHighLight.text.StartsWith("1920x1200"));

		// Row 6 is 1360x768 and keeps full screen. Index 11 is past the last row, 0 to 10, and
		// leaves the resolution unchanged.
		rows[6].UseThisResolution();
		Assert.Equal(1360, Screen.width);
		Assert.Equal(768, Screen.height);
		Assert.True(Screen.fullScreen);
		ResolutionCtrl.Instance.SetResolutionByListIdx(11);
		Assert.Equal(1360, Screen.width);

		World.Restart();
		World.Press("UICanvas.EnterConfigPanel");
		// After a restart, index 6 is restored both in the controller and in the option sequence.
		Assert.Equal(6, ResolutionCtrl.Instance.CurrentUseIdx);
		Assert.Equal(6, World.Find<UIResolutionOptions>().SeqCtrl.GetIdx());
	}

	[Fact]
	public void LanguageSwitchChangesTheTextsAndIsPickedAgainOnReturn()
	{
		World.StartMain();
		World.Press("UICanvas.EnterConfigPanel");
		LocalizeText title = World.Find<LocalizeText>();
		UIOptionAreaCtrl languageRow = World.Find<UILanguageCtrl>().GetComponent<UIOptionAreaCtrl>();
		// The default is Chinese. Confirm on the language row moves to English and retranslates
		// the title at once; the row's focus then sits at index 1, and another Confirm returns to
		// Chinese.
		string chinese = title.Txt.text;
		Assert.Equal(JsonLocalization.GetLanText("panel_ability"), chinese);

		languageRow.Confirm();
		Assert.Equal("English", JsonLocalization.GetUseLan());
		Assert.NotEqual(chinese, title.Txt.text);
		Assert.Equal(JsonLocalization.GetLanText("panel_ability"), title.Txt.text);

		World.Press("UICanvas.EnterMainPanel");
		World.Press("UICanvas.EnterConfigPanel");
		Assert.Equal(1, World.Find<UILanguageCtrl>().ScrollFocus.CurrIdx);
		languageRow.Confirm();
		Assert.Equal("Chinese", JsonLocalization.GetUseLan());
		Assert.Equal(chinese, title.Txt.text);
	}

	[Fact]
	public void LocalizedTextsFillPlaceholdersAndMarkMissingKeys()
	{
		World.Fresh();
		JsonLocalization.SetUseLan("English");
		// The argument fills the placeholder and surrounding spaces in the key are trimmed. A null
		// argument leaves the placeholder unfilled as shown, and an unknown key returns _null_.
		Assert.Equal("Died here 3 times", JsonLocalization.GetLanText("death_tip_this_level_times", "3"));
		Assert.Equal("Died here {{0}} times", JsonLocalization.GetLanText(" death_tip_this_level_times ", (string)null));
		Assert.Equal("_null_", JsonLocalization.GetLanText("no_such_key"));
		JsonLocalization.SetUseLan("Chinese");
		Assert.Equal("在此陣亡 3 次", JsonLocalization.GetLanText("death_tip_this_level_times", "3"));
	}
}
