/*
 * Plays the story slideshow and the credits through timed World.Run steps and checks the text,
 * panel and music shown at each point. Endings opened from the pass panel return to the main menu.
 * The beginning story and credits opened from the config panel leave config open.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 16: the story slideshow and the credits.</summary>
public class StoryCreditTests
{
	[Fact]
	public void NormalEndingStoryPlaysItsStepsThenReturnsToTheMainMenu()
	{
		World.StartMain();
		World.Press("UICanvas.EnterConfigPanel");
		UICanvas.Instance.PanelPass.OpenPanel();
		World.Press("UIPanelPass.ShowAsNormalFinish");
		UIPanelStory story = UICanvas.Instance.PanelStory;
		Assert.True(story.gameObject.activeSelf);
		Assert.False(UICanvas.Instance.PanelPass.gameObject.activeSelf);
		Assert.Equal(JsonLocalization.GetLanText("story_normal_end_1"), story.Text.text);
		World.Run(0.2f);
		// The game is paused here, yet later Run calls still move the story on, so its timing does
		// not depend on Time.timeScale.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Intro", GameBGMCtrl.Instance.CurrentPlay.name);
		Assert.False(GamePlayCtrl.Instance.RealPlayCtrlAble);

		World.Run(5f);
		Assert.Equal(JsonLocalization.GetLanText("story_normal_end_2"), story.Text.text);
		// ShowNextStep skips the wait and shows step 3 at once.
		story.ShowNextStep();
		Assert.Equal(JsonLocalization.GetLanText("story_normal_end_3"), story.Text.text);
		// After the skip, the panel is still open at 4.5 s and closed by 5.1 s.
		World.Run(4.5f);
		Assert.True(story.gameObject.activeSelf);
		World.Run(0.6f);

		Assert.False(story.gameObject.activeSelf);
		Assert.True(UICanvas.Instance.PanelMain.gameObject.activeSelf);
		Assert.False(UICanvas.Instance.PanelConfig.gameObject.activeSelf);
		Assert.Equal("MainMenu", GameBGMCtrl.Instance.CurrentPlay.name);
		Assert.True(GamePlayCtrl.Instance.RealPlayCtrlAble);
		Round.NoExceptions();
	}

	[Fact]
	public void BeginningStoryLeadsIntoTheBattleMusicWithoutLeavingTheScreen()
	{
		World.StartMain();
		World.Press("UICanvas.EnterConfigPanel");
		UIPanelStory story = UICanvas.Instance.PanelStory;
		story.OpenPanel();
		story.ShowBeginStory();
		Assert.Equal(JsonLocalization.GetLanText("story_begin_1"), story.Text.text);
		// Steps 1 to 4 take just under 20 s, and the panel closes by 20.1 s.
		World.Run(19.9f);
		Assert.Equal(JsonLocalization.GetLanText("story_begin_4"), story.Text.text);
		World.Run(0.2f);
		Assert.False(story.gameObject.activeSelf);
		Assert.Equal("BattleNormal", GameBGMCtrl.Instance.CurrentPlay.name);
		Assert.True(UICanvas.Instance.PanelConfig.gameObject.activeSelf);
	}

	[Fact]
	public void HardEndingRunsTheCreditsToTheMainMenuWhileCreditsFromTheMenuJustClose()
	{
		World.StartMain();
		World.Press("UICanvas.EnterConfigPanel");
		UICanvas.Instance.PanelPass.OpenPanel();
		World.Press("UIPanelPass.ShowAsHardFinish");
		UIPanelCredit credit = UICanvas.Instance.PanelCredit;
		Assert.True(credit.gameObject.activeSelf);
		// The hard ending opens the credits with the story on top, showing the first hard-ending
		// text.
		Assert.Equal(JsonLocalization.GetLanText("story_hard_end_1"), UICanvas.Instance.PanelStory.Text.text);

		World.Run(16f);
		Assert.False(UICanvas.Instance.PanelStory.gameObject.activeSelf);
		Assert.False(UICanvas.Instance.PanelMain.gameObject.activeSelf);
		Assert.True(credit.gameObject.activeSelf);
		// At 16 s the story has closed and the credits keep scrolling alone. By 41 s they end and
		// the main menu shows.
		Assert.InRange(credit.Content.anchoredPosition.y, 900f, 1000f);
		World.Run(25f);
		Assert.False(credit.gameObject.activeSelf);
		Assert.True(UICanvas.Instance.PanelMain.gameObject.activeSelf);

		World.Press("UICanvas.EnterConfigPanel");
		credit.OpenPanel();
		World.Run(1f);
		// The content moves about 60 units in one second. FinishCredit then closes the credits at
		// once without going to the main menu.
		Assert.InRange(credit.Content.anchoredPosition.y, 55f, 65f);
		credit.FinishCredit();
		Assert.False(credit.gameObject.activeSelf);
		Assert.True(UICanvas.Instance.PanelConfig.gameObject.activeSelf);
	}
}
