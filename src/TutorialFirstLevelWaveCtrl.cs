using UnityEngine;

/// <summary>
/// Tutorial wave for the first level; with NeedCheckStoryFinish it plays the begin story first and
/// starts once the story has closed. The rest of its behaviour comes from TutorialWaveCtrl.
/// </summary>
public class TutorialFirstLevelWaveCtrl : TutorialWaveCtrl {

	public bool NeedCheckStoryFinish;

	public override void StartWave ()
	{
		if (NeedCheckStoryFinish)
		{
			UICanvas.Instance.PanelStory.OpenPanel();
			UICanvas.Instance.PanelStory.ShowBeginStory();
			return;
		}
		base.StartWave ();
	}

	public void Update()
	{
		// The clone is active from the level's preparation on; it waits only once it is the wave started.
		if (NeedCheckStoryFinish && BelongsToLevel.CurrentWave == this && !UICanvas.Instance.PanelStory.gameObject.activeSelf)
		{
			NeedCheckStoryFinish = false;
			base.StartWave ();
		}
	}


}
