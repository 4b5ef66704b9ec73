using UnityEngine;

/// <summary>
/// Enemy pick settings of one arcade level, on a Level_N child that WaveCategoryList finds.
/// ArcadeLevelCtrl draws PickMinTypes..PickMaxTypes rows from EnemyPool by RandomWeight and fills
/// the wave by Difficulty (1..100) and GuessDPS, the player damage it assumes.
/// </summary>
public class ArcadeLevelPickConf : MonoBehaviour {

	[System.Serializable]
	public class EnemyPickRow
	{
		public EnemyWrapBase EnemyWrap;
		public int RandomWeight = 1;
		public int SpawnRandomWeightMin = 1;
		public int SpawnRandomWeightMax = 1;
		/// <summary>
		/// Rolled by ArcadeLevelCtrl between Min and Max for each wave it fills.
		/// </summary>
		public int SpawnRandomWeightResult;
	}

	public int Difficulty = 50;
	public float GuessDPS = 100;
	public int PickMinTypes = 1;
	public int PickMaxTypes = 1;
	public EnemyPickRow[] EnemyPool;
}
