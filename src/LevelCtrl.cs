/*
 * Runs a level as a series of wave objects: StartLevel links each wave to the level, then starts
 * the first one, either at once or after LevelStartDelay seconds. Each RunNextWave call
 * deactivates the current wave and activates and starts the next, and finishes the level once the
 * array is used up.
 */
using UnityEngine;

public class LevelCtrl : MonoBehaviour {

	public WaveCtrl[] Waves;
	public WaveCtrl CurrentWave;

	public int CurrentIdx = -1;



	public float LevelStartDelay = 1f;

	public virtual void PrepareLevel()
	{
		for (int i = 0; i < Waves.Length; i++)
		{
			if (Waves[i] != null)
			{
				Waves[i].BelongsToLevel = this;
			}
		}
	}



	public virtual void StartLevel()
	{
		PrepareLevel();

		CurrentIdx = -1;
		CurrentWave = null;

		if (LevelStartDelay > 0)
		{
			Invoke("DoLevelStart",LevelStartDelay);
		}
		else
		{
			DoLevelStart();
		}
	}

	public virtual void DoLevelStart()
	{
		RunNextWave();
		DispOnStartLevel();
	}

	public virtual void DispOnStartLevel()
	{
		
	}

	public virtual void RunNextWave()
	{
		if (CurrentWave != null)
		{
			CurrentWave.gameObject.SetActive(false);
		}


		// With 3 waves CurrentIdx goes -1, 0, 1, 2; a fourth call makes it 3, past the last index,
		// which finishes the level.
		CurrentIdx++;
		if (CurrentIdx > (Waves.Length - 1))
		{
			Debug.Log("level finish!!");
			OnLevelFinishDo();
		}
		else
		{
			CurrentWave = Waves[CurrentIdx];

			DispNextWave();
		}

		RunNextWaveOther();

	}

	public virtual void RunNextWaveOther()
	{
		
	}


	public virtual void OnLevelFinishDo()
	{
		
	}

	public virtual void DispNextWave()
	{
		DoRunNextWave();
	}

	public virtual void DoRunNextWave()
	{
		CurrentWave.gameObject.SetActive(true);
		CurrentWave.StartWave();
	}






	


}
