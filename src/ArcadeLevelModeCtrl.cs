using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Arcade mode on the GamePlay root. It creates one ArcadeLevelCtrl per level, one after another:
/// a finished level opens the item choice, GoNextLevel starts the next one, and the last level
/// opens the pass panel. Normal play has 13 levels (Hard 18); the tutorial has TutorialLevelCount.
/// </summary>
public class ArcadeLevelModeCtrl : MonoBehaviour {

	public enum EDifficulty
	{
		Mild,
		Easy,
		Normal,
		Hard
	}

	public enum ECharactor
	{
		Archer,
		Barbarrian,
		Engineer,
		Hunk,
		Thug
	}

	public EDifficulty Difficulty;
	public ECharactor Charactor;

	public ObscuredInt LevelNumber = 0;
	public bool IsTutorial = false;
	public bool HasShowedInjuredInTutorial = false;

	public ObscuredInt StarGotInRuntime = 0;
	public ObscuredInt WaveStartRestoreHPRate = 0;

	public ArcadeLevelCtrl CurrentLevelCtrl;

	// Boss rooms and huge waves (3 waves) on every difficulty but Hard. The last level is the
	// huge wave, which is the level 13 that ArcadeLevelCtrl gives an 80 s wave on Easy.
	public int Boss1Level = 4;
	public int Boss2Level = 8;
	public int HugeWave1Level = 13;

	// Hard: the final boss is the last level, 18.
	public int BossHard1Level = 5;
	public int BossHard2Level = 10;
	public int HugeHardWave1Level = 12;
	public int HugeHardWave2Level = 17;
	public int BossHard3Level = 18;

	public int TutorialLevelCount = 3;

	int _bossRoomEnteredLevel = 0;

	/// <summary>
	/// Stars charged per arcade start with this character. The Hunk, the tutorial character, is
	/// free.
	/// </summary>
	public static int GetCostOfCharactor(ECharactor ch)
	{
		switch (ch)
		{
			case ECharactor.Archer:
				return 100;
			case ECharactor.Barbarrian:
				return 150;
			case ECharactor.Engineer:
				return 150;
			case ECharactor.Thug:
				return 200;
		}
		return 0;
	}

	public void SetDifficulty(EDifficulty d)
	{
		Difficulty = d;
	}

	public void SetCharactor(ECharactor ch)
	{
		Charactor = ch;
	}

	/// <summary>
	/// Starts at LevelNumber + 1, so a dev start that set LevelNumber to 2 plays level 3.
	/// </summary>
	public void StartArcade()
	{
		StarGotInRuntime = 0;
		if (!IsTutorial)
		{
			// Saved at once: ArcadeLevelCtrl reads the stored count, this play included.
			GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.PlayTimes, 1);
			GamePlayCtrl.Instance.RuntimeStat.SaveCaches();
		}
		GoNextLevel();
	}

	public void GoNextLevel()
	{
		if (CurrentLevelCtrl != null)
		{
			// Deferred, since this can run from inside the old level's last RunNextWave.
			Destroy(CurrentLevelCtrl.gameObject);
		}

		LevelNumber++;

		if (Difficulty == EDifficulty.Easy && !IsTutorial)
		{
			GameStatistic.SaveMax(GameStatistic.EMaxMinItem.MaxArrivedNormalLevel, LevelNumber);
			if (LevelNumber == 13)
			{
				GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.NLv13ArriveCnt, 1);
			}
		}

		CurrentLevelCtrl = CreateLevel(LevelNumber);
		CurrentLevelCtrl.StartLevel();

		UICanvas.Instance.PanelGamePlay.RefreshLevelNumber();
		Time.timeScale = 1f;
	}

	public ArcadeLevelCtrl CreateLevel(int levelNumber)
	{
		GameObject levelObject = new GameObject("ArcadeLevelCtrl");
		levelObject.transform.SetParent(this.transform);
		ArcadeLevelCtrl levelCtrl = levelObject.AddComponent<ArcadeLevelCtrl>();
		levelCtrl.Level = levelNumber;
		levelCtrl.Waves = new WaveCtrl[GetWaveCntByLevelNumber(levelNumber)];
		return levelCtrl;
	}

	/// <summary>
	/// Huge-wave levels have 3 waves, every other level 1 (boss levels are cut to 1 anyway).
	/// </summary>
	public int GetWaveCntByLevelNumber(int levelNumber)
	{
		if (IsTutorial)
		{
			return 1;
		}
		if (Difficulty == EDifficulty.Hard)
		{
			if (levelNumber == HugeHardWave1Level || levelNumber == HugeHardWave2Level)
			{
				return 3;
			}
		}
		else if (levelNumber == HugeWave1Level)
		{
			return 3;
		}
		return 1;
	}

	public int GetLastLevelNumber()
	{
		if (IsTutorial)
		{
			return TutorialLevelCount;
		}
		if (Difficulty == EDifficulty.Hard)
		{
			return BossHard3Level;
		}
		return HugeWave1Level;
	}

	public bool ShouldEnterBossRoom()
	{
		if (IsTutorial || _bossRoomEnteredLevel == LevelNumber)
		{
			return false;
		}
		if (Difficulty == EDifficulty.Hard)
		{
			return LevelNumber == BossHard1Level || LevelNumber == BossHard2Level || LevelNumber == BossHard3Level;
		}
		return LevelNumber == Boss1Level || LevelNumber == Boss2Level;
	}

	public void SetHasEnteredBossRoom()
	{
		_bossRoomEnteredLevel = LevelNumber;
	}

	/// <summary>
	/// Called by the level when its last wave is done: counts the pass, then either opens the item
	/// choice (whose confirm calls GoNextLevel), goes straight on in the tutorial, or ends the run
	/// on the pass panel.
	/// </summary>
	public void CurrentLevelFinishDo()
	{
		GamePlayRuntimeStat stat = GamePlayCtrl.Instance.RuntimeStat;
		bool isLast = LevelNumber >= GetLastLevelNumber();

		if (!IsTutorial)
		{
			stat.AddToCache(GameStatistic.EItem.LevelPassCnt, 1);
			if (Difficulty == EDifficulty.Easy && LevelNumber == 4)
			{
				stat.AddToCache(GameStatistic.EItem.NLv4PassCnt, 1);
			}
			if (Difficulty == EDifficulty.Easy && LevelNumber == 8)
			{
				stat.AddToCache(GameStatistic.EItem.NLv8PassCnt, 1);
			}
		}

		if (!isLast)
		{
			stat.SaveCaches();
			if (IsTutorial)
			{
				GoNextLevel();
			}
			else
			{
				UICanvas.Instance.PanelChooseItem.OpenPanel();
			}
			return;
		}

		if (IsTutorial)
		{
			stat.AddToCache(GameStatistic.EItem.PassTutorialCnt, 1);
			GamePlayCtrl.Instance.ArcadeShouldGoTutorial = false;
		}
		else
		{
			stat.AddToCache(GameStatistic.EItem.PassCnt, 1);
			if (Difficulty == EDifficulty.Hard)
			{
				stat.AddToCache(GameStatistic.EItem.PassHardCnt, 1);
			}
			else
			{
				stat.AddToCache(GameStatistic.EItem.PassNormalCnt, 1);
				if (Difficulty == EDifficulty.Easy)
				{
					stat.AddToCache(GameStatistic.EItem.NLvAllPassCnt, 1);
				}
			}
		}
		stat.SaveCaches();

		// The run is over: a new StartGame may run, as after the player's death.
		GamePlayCtrl.Instance.ValidGamePlaying = false;

		// Opening the pass panel destroys the round and banks StarGotInRuntime.
		UIPanelPass pass = UICanvas.Instance.PanelPass;
		pass.OpenPanel();
		if (IsTutorial)
		{
			pass.ShowAsTutorailFinish();
		}
		else if (Difficulty == EDifficulty.Hard)
		{
			pass.ShowAsHardFinish();
		}
		else
		{
			pass.ShowAsNormalFinish();
		}
	}
}
