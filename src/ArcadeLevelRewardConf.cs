using UnityEngine;

/// <summary>
/// Items offered after one level, on a Level_N child found by WaveCategoryList or
/// EndlessLevelConfs. Each row names an item class and its weight in the random pick.
/// </summary>
public class ArcadeLevelRewardConf : MonoBehaviour {

	[System.Serializable]
	public class ItemRewardConf
	{
		public string ItemClassName;
		public int RandomWeight = 1;

		/// <summary>
		/// A copy the pickers may blank or rename without touching the conf.
		/// </summary>
		public ItemRewardConf Clone()
		{
			ItemRewardConf c = new ItemRewardConf();
			c.ItemClassName = ItemClassName;
			c.RandomWeight = RandomWeight;
			return c;
		}
	}

	public ItemRewardConf[] Guns;
	public ItemRewardConf[] Skills;
	public ItemRewardConf[] Abilities;
}
