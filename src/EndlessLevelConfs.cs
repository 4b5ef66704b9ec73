using UnityEngine;

/// <summary>
/// Reward confs of the endless levels, one Level_N child each. Levels past the last child use the
/// last one.
/// </summary>
public class EndlessLevelConfs : MonoBehaviour {

	public ArcadeLevelRewardConf GetLevelRewardConf(int level)
	{
		for (int l = level; l >= 1; l--)
		{
			Transform t = this.transform.Find("Level_" + l);
			if (t != null)
			{
				ArcadeLevelRewardConf con = t.GetComponent<ArcadeLevelRewardConf>();
				if (con != null)
				{
					return con;
				}
			}
		}
		Debug.LogError("no endless reward conf for level " + level);
		return null;
	}
}
