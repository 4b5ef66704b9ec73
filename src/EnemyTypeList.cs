using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-type figures the arcade wave filler plans with, keyed by the wrap's object name.
/// InitDatabase indexes Datas; a later entry with the same name replaces an earlier one.
/// </summary>
public class EnemyTypeList : MonoBehaviour
{
	[System.Serializable]
	public class EnemyRuntimeData
	{
		public string WrapGOName;
		public int HP = 100;
		//从出场走到玩家身边所用的秒数
		public float TouchPlayerDuration = 10;

		/// <summary>
		/// Seconds of the player's fire this type takes to kill, e.g. HP 300 at 100 DPS gives 3.
		/// </summary>
		public float GetDeathDuration(float guessDPS)
		{
			return HP / guessDPS;
		}

		/// <summary>
		/// Seconds the player can leave this type alone and still kill it before it arrives, e.g.
		/// touch 10 and death 3 give 7; never below 0.
		/// </summary>
		public float GetNoActDuration(float guessDPS)
		{
			float noAct = TouchPlayerDuration - GetDeathDuration(guessDPS);
			if (noAct < 0)
			{
				noAct = 0;
			}
			return noAct;
		}
	}

	public EnemyRuntimeData[] Datas = new EnemyRuntimeData[0];

	protected Dictionary<string, EnemyRuntimeData> _dataByWrapName = new Dictionary<string, EnemyRuntimeData>();

	public void InitDatabase()
	{
		_dataByWrapName.Clear();
		for (int i = 0; i < Datas.Length; i++)
		{
			_dataByWrapName[Datas[i].WrapGOName] = Datas[i];
		}
	}

	/// <summary>
	/// Returns null for a name that is not listed.
	/// </summary>
	public EnemyRuntimeData GetRuntimeDataByWrapName(string wrapName)
	{
		EnemyRuntimeData data;
		_dataByWrapName.TryGetValue(wrapName, out data);
		return data;
	}
}
