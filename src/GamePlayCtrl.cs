/*
 * Runs one round of play at a time and keeps its own object alive across scene loads. StartGame
 * sets the main state to playing, banks the old round's stars and deactivates that round, clears
 * the cached references, opens the loading panel and starts StartGameLoad. One frame later,
 * StartGameLoad instantiates the play prefab, finds its components again and starts the chosen
 * mode, or a dev setup. Update destroys the deactivated round on the next frame and rebuilds the
 * lights once NeedUpdateLight has flagged them. AddMoneyStar sends earnings to whichever mode
 * controller is active, and the stop-vote counter holds Time.timeScale at zero while any vote is
 * held.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DynamicLight2D;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlayCtrl : MonoSingleton<GamePlayCtrl>
{
	public bool UseDevWave;
	public DevCtrl Dev;
	public GameObject GamePlayPrefab;
	/// <summary>
	/// Holds the round deactivated by DestroyCurrentGamePlay until the next Update destroys it.
	/// </summary>
	GameObject _toDeleteGamePlay;
	public GameObject GamePlay;
	public PlayerLightSector LightSector;
	public PlayerCenterLight CenterLight;
	public GamePlayObjMgr PlayObjMgr;
	public DeadBodyPool DeadbodyPool;
	public EnemyRuntimeParent EnemyParent;
	public FXCtrl FXCtrlObj;
	public SoundEffectObjMgr SoundEffectOM;
	public BGMMgr BgmMgr;
	public GuardPlayer Player;
	public AutoAimDetectArea AutoAimArea;
	public Transform BulletRuntimeParent;
	public EnemyTypeList EnemyList;
	public WaveCategoryList WaveCategory;
	public MissionWaveList MissionWaves;
	public EndlessLevelConfs EndlessLevelConf;
	public ArcadeLevelModeCtrl ArcadeLevelMode;
	public MissionModeCtrl MissionMode;
	public EndlessLevelModeCtrl EndlessLevelMode;

	public GamePlayRuntimeStat RuntimeStat;
	public GameRuntimeAchMgr RuntimeAchMgr;

	/// <summary>
	/// Set by NeedUpdateLight and cleared in Update, so several requests within one frame cause a
	/// single rebuild.
	/// </summary>
	bool _refreshLightNextUpdate = false;

	protected GameDef.EGamePlayState GamePlayState;

	public GameDef.EGamePlayMode GamePlayMode;
	public ArcadeLevelModeCtrl.EDifficulty ArcadeDifficulty;
	public ArcadeLevelModeCtrl.ECharactor ArcadeCharactor;
	public bool ArcadeShouldGoTutorial;

	public float PlayStartTime = 0;

	public bool PlayCtrlAble = true;
	/// <summary>
	/// Controls count as enabled only while no caller holds a stop vote; the first vote stops the
	/// clock (timeScale 0) and the last one removed gives back the scale it had (1, or a boss death's
	/// slow motion, or a faster endless level). RemoveVoteStopCtrl keeps the count from going below
	/// zero.
	/// </summary>
	public bool RealPlayCtrlAble{ get { return voteStopCtrlCnt <= 0; } }
	public bool ValidGamePlaying = false;

	protected int voteStopCtrlCnt = 0;
	/// <summary>
	/// Captured only when the count goes from zero to one, so later votes cannot overwrite it with
	/// the stopped scale of 0.
	/// </summary>
	float _timeScaleBeforeStop = 1f;

	public void Awake()
	{
		GameObject.DontDestroyOnLoad(gameObject);
	}

	public void NeedUpdateLight()
	{
		_refreshLightNextUpdate = true;
	}

	public void ReloadPlayThings()
	{
		// GameObject.Find only matches active objects, so the old round, which is also named
		// "GamePlay" but already inactive, is skipped even though it is not yet destroyed.
		GamePlay = GameObject.Find("GamePlay").gameObject;
		LightSector = GamePlay.GetComponentInChildren<PlayerLightSector>();
		PlayObjMgr = GamePlay.GetComponentInChildren<GamePlayObjMgr>();
		EnemyParent = GamePlay.GetComponentInChildren<EnemyRuntimeParent>();
		DeadbodyPool = GamePlay.GetComponentInChildren<DeadBodyPool>();
		FXCtrlObj = GamePlay.GetComponentInChildren<FXCtrl>();
		SoundEffectOM = GamePlay.GetComponentInChildren<SoundEffectObjMgr>();
		BgmMgr = GamePlay.GetComponentInChildren<BGMMgr>();
		Player = GamePlay.GetComponentInChildren<GuardPlayer>();
		AutoAimArea = GamePlay.GetComponentInChildren<AutoAimDetectArea>();
		BulletRuntimeParent = GamePlay.transform.Find("BulletRuntimeParent");
		EnemyList = GamePlay.GetComponentInChildren<EnemyTypeList>();
		WaveCategory = GamePlay.GetComponentInChildren<WaveCategoryList>();
		MissionWaves = GamePlay.GetComponentInChildren<MissionWaveList>();
		EndlessLevelConf = GamePlay.GetComponentInChildren<EndlessLevelConfs>();
		// The three mode controllers are read from the root object itself, not searched for among
		// its children.
		ArcadeLevelMode = GamePlay.GetComponent<ArcadeLevelModeCtrl>();
		MissionMode = GamePlay.GetComponent<MissionModeCtrl>();
		EndlessLevelMode = GamePlay.GetComponent<EndlessLevelModeCtrl>();
		CenterLight = GamePlay.GetComponentInChildren<PlayerCenterLight>();

		// Runs before StartGameLoad starts any mode, so the enemy database is ready first.
		EnemyList.InitDatabase();

		// Each round gets fresh statistics and achievement trackers, and PlayStartTime records its
		// start in Time.time seconds.
		RuntimeStat = new GamePlayRuntimeStat();
		RuntimeAchMgr = new GameRuntimeAchMgr();

		PlayStartTime = Time.time;
	}

	/// <summary>
	/// After this, every per-round reference, stats included, is null until ReloadPlayThings runs
	/// again, so the null-checked paths such as AddMoneyStar do nothing in between.
	/// </summary>
	public void UnloadPlayThings()
	{
		GamePlay = null;
		LightSector = null;
		PlayObjMgr = null;
		EnemyParent = null;
		DeadbodyPool = null;
		FXCtrlObj = null;
		SoundEffectOM = null;
		BgmMgr = null;
		Player = null;
		AutoAimArea = null;
		CenterLight = null;
		BulletRuntimeParent = null;
		EnemyList = null;
		WaveCategory = null;
		MissionWaves = null;
		EndlessLevelConf = null;

		ArcadeLevelMode = null;
		MissionMode = null;
		EndlessLevelMode = null;

		RuntimeStat = null;
		RuntimeAchMgr = null;
	}

	void Start()
	{
		if (Dev == null)
		{
			Dev = this.GetComponent<DevCtrl>();
		}

		// Gives RuntimeAchMgr a value before any round exists; each ReloadPlayThings replaces it.
		RuntimeAchMgr = new GameRuntimeAchMgr();
	}

	// Update is called once per frame
	void Update()
	{
		if (_toDeleteGamePlay != null)
		{
			Destroy(_toDeleteGamePlay);
			_toDeleteGamePlay = null;
		}

		if (_refreshLightNextUpdate == true)
		{
			_refreshLightNextUpdate = false;
			if (LightSector != null)
			{
				// The back light is rebuilt only when it exists and is active in the hierarchy.
				LightSector.TheLight.Rebuild();
				if (LightSector.TheBackLight != null && LightSector.TheBackLight.gameObject.activeInHierarchy )
				{
					LightSector.TheBackLight.Rebuild();
				}
			}
			if( CenterLight != null )
			{
				CenterLight.TheLight.Rebuild();
			}
			// Lights carried by live bullets under BulletRuntimeParent are rebuilt along with the
			// player's lights.
			DynamicLight[] lights = BulletRuntimeParent.transform.GetComponentsInChildren<DynamicLight>();
			if(lights != null)
			{
				for(int i = 0; i < lights.Length; ++i)
				{
					lights[i].Rebuild();
				}
			}
		}
	}

	public void DestroyCurrentGamePlay()
	{
		// The activeSelf check makes a second call a no-op, because the first call deactivated the
		// round, so stars are never banked twice for one round.
		if (GamePlay != null && GamePlay.activeSelf)
		{
			int starGetLast = 0;
			if (GamePlayMode == GameDef.EGamePlayMode.Arcade)
			{
				if (ArcadeLevelMode != null)
				{
					starGetLast = (int)ArcadeLevelMode.StarGotInRuntime;
				}
			}
			else if (GamePlayMode == GameDef.EGamePlayMode.Mission)
			{
				if (MissionMode != null)
				{
					if (MissionMode.CurrMission != null)
					{
						starGetLast = (int)MissionMode.CurrMission.StarGotInRuntime;
					}
				}
			}
			else if (GamePlayMode == GameDef.EGamePlayMode.Endless)
			{
				if (EndlessLevelMode != null)
				{
					starGetLast = (int)EndlessLevelMode.StarGotInRuntime;
				}
			}
			// Stars come from the active mode's controller and are truncated to int. For example,
			// 37 arcade stars call AddStars(37), while zero adds nothing.
			if (starGetLast > 0)
			{
				GameGlobalData.AddStars(starGetLast);
			}
			// The round is deactivated now and destroyed in the next Update; GamePlay still points
			// to it until UnloadPlayThings runs.
			GamePlay.gameObject.SetActive(false);
			_toDeleteGamePlay = GamePlay;
			CameraFilterCtrl camFil = Camera.main.GetComponent<CameraFilterCtrl>();
			if(camFil != null)
			{
				camFil.StopAllEff();
			}
		}
	}
	IEnumerator StartGameLoad(GameDef.EGamePlayMode mode) 
	{
		// Waits one frame, so the loading panel opened by StartGame is up for at least a frame
		// before the prefab is instantiated.
		yield return null;

		GamePlay = GameObject.Instantiate(GamePlayPrefab, Vector3.zero, Quaternion.identity);
		GamePlay.name = "GamePlay";
		ReloadPlayThings();
		GamePlayState = GameDef.EGamePlayState.Playing;

		if (Dev.DevMode == DevCtrl.EDevMode.NoDev)
		{
			// In arcade, the rifle effect, difficulty and tutorial flag are applied before
			// StartArcade, and the character is applied after it.
			if (mode == GameDef.EGamePlayMode.Arcade)
			{
				new WIRifleGun().RunEffect();
				ArcadeLevelMode.SetDifficulty(ArcadeDifficulty);
				ArcadeLevelMode.IsTutorial = ArcadeShouldGoTutorial;

				ArcadeLevelMode.StartArcade();
				ArcadeLevelMode.SetCharactor(ArcadeCharactor);
			}
			else if (mode == GameDef.EGamePlayMode.Mission)
			{
				MissionMode.StartMission();
			}
			else if (mode == GameDef.EGamePlayMode.Endless)
			{
				EndlessLevelMode.StartEndless();
			}
		}
		else
		{
			if (Dev.UseDevEquipments)
			{
				Dev.GetDevInitThings();
			}

			if (Dev.DevMode == DevCtrl.EDevMode.ArcadeModeDev)
			{
				ArcadeDifficulty = Dev.Difficulty;
				// Set one below the dev start level, so ArcadeStartLevel 3 gives LevelNumber 2.
				ArcadeLevelMode.LevelNumber = Dev.ArcadeStartLevel - 1;
				new WIRifleGun().RunEffect();
				ArcadeLevelMode.SetDifficulty(ArcadeDifficulty);
				ArcadeLevelMode.StartArcade();
				ArcadeLevelMode.SetCharactor(ArcadeCharactor);
			}
			else if (Dev.DevMode == DevCtrl.EDevMode.MissionModeDev)
			{
				// Static field, read by MissionMode when StartMission runs.
				MissionModeCtrl.ToGoMissionNumber = Dev.MissionNo;
				MissionMode.StartMission();
			}

			if (Dev.UseDevAbilities)
			{
				Dev.GetDevInitAbilities();
			}
		}
		// Runs after the mode has started, for both normal and dev rounds.
		DoItemUpgradeEffectOnStart();

		MonoSingleton<GameBGMCtrl>.Instance.PlayBGMByName("BattleNormal", true);
		Debug.Log("BattleNormal");

		MonoSingleton<UICanvas>.Instance.RefreshAtGameBegin();
	}

	public void StartGame(GameDef.EGamePlayMode mode)
	{
		// A call made while a valid round is already playing, or still loading, is ignored.
		if(MonoSingleton<GameMainCtrl>.Instance.MainState == GameMainCtrl.EMainState.GamePlaying 
			&& ValidGamePlaying == true)
		{
			return;
		}
		MonoSingleton<GameMainCtrl>.Instance.MainState = GameMainCtrl.EMainState.GamePlaying;

		// Must run before UnloadPlayThings and before the new mode is set, since it reads the
		// old round's mode controllers to bank stars.
		DestroyCurrentGamePlay();
		GamePlayMode = mode;

		// Returning here leaves MainState as GamePlaying, and the old round already deactivated
		// with its stars banked.
		if (GamePlayPrefab == null)
		{
			Debug.LogError("GamePlayPrefab Lost");
			return;
		}

		UnloadPlayThings();
		IdxMgr.ResetAll();

		MonoSingleton<UICanvas>.Instance.LoadingPanel.OpenPanel();
		// Set before the coroutine starts, so a repeat call during the loading frame stops at the
		// guard above.
		ValidGamePlaying = true;
		StartCoroutine(StartGameLoad(mode));
	}

	public void DoItemUpgradeEffectOnStart()
	{
		List<SkillItem> skillItems = SkillItemMgr.GetAllSkillItem(true);
		for (int i = 0; i < skillItems.Count; ++i)
		{
			skillItems[i].RunUpgradedEffect();
		}

		// Every skill item in the returned list and every first-level ability item reapplies its
		// upgrade effect to the new round.
		List<AbilityItem> abilities = AbilityRelationMgr.GetAllFirstLvItem();
		for (int i = 0; i < abilities.Count; ++i)
		{
			abilities[i].RunUpgradedEffect();
		}
	}
	public void DoGameOver()
	{
		GamePlayState = GameDef.EGamePlayState.GameOver;
		MonoSingleton<UICanvas>.Instance.DispAsGameOver();
	}
	public void AddMoneyStar(int amount, bool withoutScore = false)
	{
		// Arcade and endless also add the amount to the MoneyEarnedSum statistic; mission mode
		// only adds stars and shows them. If the mode's controller is null, nothing happens.
		if (GamePlayMode == GameDef.EGamePlayMode.Arcade)
		{
			if (ArcadeLevelMode != null)
			{
				ArcadeLevelMode.StarGotInRuntime += amount;
				MonoSingleton<UICanvas>.Instance.PanelGamePlay.MoneyStarDisp.DispGetMoneyStar(amount);
				GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.MoneyEarnedSum, amount);
			}
		}
		else if (GamePlayMode == GameDef.EGamePlayMode.Mission)
		{
			if (MissionMode != null)
			{
				if (MissionMode.CurrMission != null)
				{
					MissionMode.CurrMission.StarGotInRuntime += amount;
					MonoSingleton<UICanvas>.Instance.PanelGamePlay.MoneyStarDisp.DispGetMoneyStar(amount);
				}
			}
		}
		else if (GamePlayMode == GameDef.EGamePlayMode.Endless)
		{
			if (EndlessLevelMode != null)
			{
				// In endless, AddMoneyStar(5) adds 5 to BaseScoreThisLevel, ScoreGotInRuntime and
				// StarGotInRuntime, unless withoutScore skips the two score fields.
				if( !withoutScore )
				{
					int earnScoreRate = amount;
					EndlessLevelMode.BaseScoreThisLevel += earnScoreRate;
					EndlessLevelMode.ScoreGotInRuntime += earnScoreRate;
				}

				EndlessLevelMode.StarGotInRuntime += amount;
				MonoSingleton<UICanvas>.Instance.PanelGamePlay.MoneyStarDisp.DispGetMoneyStar(amount);
				GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.MoneyEarnedSum, amount);
			}
		}
	}

	public void LetAllEnemyDie()
	{
		Enemy[] enms = EnemyParent.GetComponentsInChildren<Enemy>();
		if (enms != null)
		{
			for (int i = 0; i < enms.Length; ++i)
			{
				// Bodies of enemies already killed are left alone: they have been paid and counted.
				if (!enms[i].HasDead())
				{
					enms[i].OnDead(null);
				}
			}
		}
	}

	public void RestartGame()
	{
		// Only arcade has restart conditions; the other modes restart directly.
		if (GamePlayMode == GameDef.EGamePlayMode.Arcade)
		{
			// A tutorial restarts free and skips both the play limit and the character cost.
			if(ArcadeLevelMode.IsTutorial == true)
			{
				StartGame(GamePlayMode);
				return;
			}
			// When ads are in use and the play limit is reached, the power purchase panel opens
			// and the round is not restarted.
			if(ADUtil.IsUsingAD() && !MonoSingleton<PlayLimitMgr>.Instance.CanPlayByLimit())
			{
				MonoSingleton<UICanvas>.Instance.PowerPurchaseCtrl.gameObject.SetActive(true);
				return;
			}
			else
			{
				int cost = ArcadeLevelModeCtrl.GetCostOfCharactor(ArcadeCharactor);
				if (cost > 0)
				{
					// With a cost of 30 and 20 stars, the alert shows for 2.2 seconds and nothing
					// happens; with 50 stars, 30 are spent and 20 remain.
					if (cost > GameGlobalData.StarAmount)
					{
						MonoSingleton<UICanvas>.Instance.TipAlert.ShowAlertInfo(JsonLocalization.GetLanText("alert_not_enough_star"), 2.2f);
						return;
					}
					else
					{
						GameGlobalData.CostStars(cost);
					}
				}
			}
		}
		StartGame(GamePlayMode);
	}

	public void AddVoteStopCtrl()
	{
		// Example: at a scale of 1, two votes set it to 0, removing one keeps it at 0, and
		// removing the second restores 1.
		if(voteStopCtrlCnt == 0)
		{
			_timeScaleBeforeStop = Time.timeScale;
		}
		voteStopCtrlCnt++;
		Time.timeScale = 0f;
	}

	public void RemoveVoteStopCtrl()
	{
		voteStopCtrlCnt--;
		// An extra removal at zero clamps the count back to zero and restores the saved scale
		// again.
		if(voteStopCtrlCnt <= 0)
		{
			voteStopCtrlCnt = 0;
			Time.timeScale = _timeScaleBeforeStop;
		}
	}
}
