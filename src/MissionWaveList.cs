/*
 * Holds mission templates as children named missions_<n>. One method returns a mission's
 * MissionConfig; the other clones every wave child, in order, under a given parent.
 */
using UnityEngine;

public class MissionWaveList : MonoBehaviour {


	public MissionConfig GetMissionConfig(int mission)
	{
		Transform d = this.transform.Find("missions_" + mission);
		if (d == null)
		{
			return null;
		}
		return d.GetComponent<MissionConfig>();
	}


	public WaveCtrl[] GetMissionCloneWaves(int mission, Transform parent)
	{
		Transform d = this.transform.Find("missions_" + mission);
		if (d == null)
		{
			Debug.LogError("no dir error!!!" + "missions_" + mission);
			return null;
		}
		if (d.childCount < 1)
		{
			Debug.LogError("mission dir has no child error!!!" + "missions_" + mission);
			return null;
		}


		WaveCtrl[] o = new WaveCtrl[d.childCount];
		for (int i = 0; i < d.childCount; i++)
		{
			Transform systemTransform = d.GetChild(i);
			GameObject clone = GameObject.Instantiate(systemTransform.gameObject, parent);
			clone.name = systemTransform.gameObject.name;
			clone.SetActive(true);
			WaveCtrl c = clone.GetComponent<WaveCtrl>();

			// Any child without a WaveCtrl makes the whole call return null, though clones made
			// before it remain under parent.
			if (c == null)
			{
				Debug.LogError("mission WaveCtrl error!!!" + "missions_" + mission);
				return null;
			}
			o[i] = c;
		}

		return o;

	}
	
}
