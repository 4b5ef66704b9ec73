using UnityEngine;

/// <summary>
/// Tutorial wave for the first level; the rest of its behaviour comes from TutorialWaveCtrl.
/// </summary>
public class TutorialFirstLevelWaveCtrl : TutorialWaveCtrl {

	public bool NeedCheckStoryFinish;

	public void Update()
	{
		if (NeedCheckStoryFinish)
		{
		}
	}


}
