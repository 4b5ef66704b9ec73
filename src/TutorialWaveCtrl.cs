/*
 * A wave that, on start, passes each named tutorial in TConfList and its delay to the tutorial
 * controller, then polls player HP every 0.03 seconds and shows the OnInjured tutorial the first
 * time HP drops.
 */
using UnityEngine;

public class TutorialWaveCtrl :  WaveCtrl{



	[System.Serializable]
	public class TutorialConf
	{
		public string TutorialName;
		public float TutorialDelay;
	}

	public TutorialConf[] TConfList;

	protected bool _hasPlayerHPLose;

	public override void StartWave ()
	{
		base.StartWave ();

		if (TConfList != null)
		{
			for (int i = 0; i < TConfList.Length; i++)
			{
				if (!string.IsNullOrEmpty(TConfList[i].TutorialName))
				{
					UICanvas.Instance.TutorialCtrl.ShowTutorial(TConfList[i].TutorialName, TConfList[i].TutorialDelay);
				}
			}
		}
		InvokeRepeating("CheckPlayerUPLose",0,0.03f);
	}


	public void CheckPlayerUPLose()
	{
		if (!_hasPlayerHPLose)
		{
			// HP is compared as whole numbers: MaxHP 5 and CurrentHP 4.5 compare 5 with 4, so this
			// counts as a loss.
			if ((int)GamePlayCtrl.Instance.Player.MaxHP != (int)GamePlayCtrl.Instance.Player.CurrentHP)
			{
				_hasPlayerHPLose = true;


				if (!GamePlayCtrl.Instance.ArcadeLevelMode.HasShowedInjuredInTutorial)
				{
					GamePlayCtrl.Instance.ArcadeLevelMode.HasShowedInjuredInTutorial = true;
					UICanvas.Instance.TutorialCtrl.ShowTutorial("OnInjured", 0);
				}
			}
		}
	}


	public override void OnWaveFinishDo()
	{
		base.OnWaveFinishDo();
	}
}
