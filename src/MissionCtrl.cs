/*
 * A level whose waves and MissionConfig are cloned and looked up by MissionNumber when it is
 * prepared, and whose finish is passed to the mission mode.
 */
using UnityEngine;

public class MissionCtrl : LevelCtrl {

	public int MissionNumber = 1;


    public int StarGotInRuntime;

	public string TutorialAtBegin;
	public string TutorialDelay;
	public float TutorialDelaySec;

	public MissionConfig Config;


	public void FillWaves()
	{
		Waves = GamePlayCtrl.Instance.MissionWaves.GetMissionCloneWaves(MissionNumber,this.transform);
	}

	public void GetConfig()
	{
		Config = GamePlayCtrl.Instance.MissionWaves.GetMissionConfig(MissionNumber);
	}


	public override void PrepareLevel()
	{
		// Waves must be filled before the base step, which loops over them.
		FillWaves();
		GetConfig();
        base.PrepareLevel();
	}


	public override void OnLevelFinishDo()
	{
		GamePlayCtrl.Instance.MissionMode.CurrentMissionFinishDo();
	}






}
