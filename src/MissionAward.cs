using UnityEngine;

public class MissionAward  {



	/// <summary>
	/// Always returns 0 here, so mission stars come only from StarGotInRuntime.
	/// </summary>
	public static int GetStarNumberOfMission(int mission)
	{
		return 0;
	}
}
