using UnityEngine;

public class MissionAward  {



	/// <summary>
	/// The mission's own Award from its MissionConfig, banked beside its StarGotInRuntime.
	/// </summary>
	public static int GetStarNumberOfMission(int mission)
	{
		return GamePlayCtrl.Instance.MissionWaves.GetMissionConfig(mission).Award;
	}
}
