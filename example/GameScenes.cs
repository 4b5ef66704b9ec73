using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's two scenes and the round's root, built in code in their shortest form (the editor's
/// scene files are not here; missing art is the engine stand-in's blank placeholder).
/// </summary>
public static class GameScenes
{
	public static readonly string[] BGMNames = { "MainMenu", "BattleNormal", "HugeWave", "Intro", "BossChaosSummon1", "BossChaosStyle1Part2", "BossChaosStyle2", "BossChaosStyle3" };

	public static void Register()
	{
		SceneManager.RegisterScene(0, "Logo", BuildLogo);
		SceneManager.RegisterScene(1, "Main", BuildMain);
	}

	/// <summary>Scene 0: the logo, its loading bar and tip.</summary>
	public static void BuildLogo()
	{
		SceneBuilder.Clear();
		SceneBuilder.Create<GameLogoInitRun>("GameLogoInitRun");
	}

	/// <summary>Scene 1: the main controllers, the UI canvas with every panel, the music and the camera.</summary>
	public static void BuildMain()
	{
		SceneBuilder.Clear();
		GameObject prefab = GamePlayPrefab.Build();
		foreach (Component c in prefab.GetComponentsInChildren<Component>(true))
		{
			if (c.GetType().Assembly == typeof(GamePlayCtrl).Assembly)
			{
				SceneBuilder.Skip.Add(c.GetType());
			}
		}
		SceneBuilder.Shared.Clear();

		SceneBuilder.Create<GameMainCtrl>("GameMainCtrl");
		GamePlayCtrl play = SceneBuilder.Create<GamePlayCtrl>("GamePlayCtrl", null, false);
		play.Dev = play.gameObject.AddComponent<DevCtrl>();
		play.Dev.DevMode = DevCtrl.EDevMode.NoDev;
		play.GamePlayPrefab = prefab;

		Camera cam = SceneBuilder.Create<Camera>("Main Camera");
		SceneBuilder.Add<CameraFilterCtrl>(cam.gameObject);

		GameBGMCtrl bgm = SceneBuilder.Create<GameBGMCtrl>("GameBGMCtrl", null, false);
		foreach (string name in BGMNames)
		{
			SceneBuilder.Create<AudioSource>(name, bgm.transform, false);
		}

		SceneBuilder.Create<PlayLimitMgr>("PlayLimitMgr");
		SceneBuilder.Create<ResolutionCtrl>("ResolutionCtrl");
		SceneBuilder.Create<PCManager>("PCManager");
		SceneBuilder.Create<ADUtil>("ADUtil");
		SceneBuilder.Create<GuardPlayerEquipment>("GuardPlayerEquipment");
		SceneBuilder.Create<PlayerInputCtrl>("PlayerInputCtrl");
		SceneBuilder.Create<GameInputCtrl>("GameInputCtrl");
		UICanvas canvas = SceneBuilder.Create<UICanvas>("UICanvas");
		// The scene holds every panel closed; the Enter methods open them.
		foreach (UIPanel panel in canvas.GetComponentsInChildren<UIPanel>(true))
		{
			panel.gameObject.SetActive(false);
		}
	}

	/// <summary>What the example prints after each press: the main state, the open panels, stars and the round.</summary>
	public static Dictionary<string, string> Status()
	{
		Dictionary<string, string> s = new Dictionary<string, string>();
		GameMainCtrl main = Object.FindObjectOfType<GameMainCtrl>();
		s["scene"] = SceneManager.GetActiveScene().name;
		if (main == null)
		{
			return s;
		}
		s["state"] = main.MainState.ToString();
		UICanvas canvas = Object.FindObjectOfType<UICanvas>();
		if (canvas != null)
		{
			s["panels"] = string.Join(", ", canvas.GetComponentsInChildren<UIPanel>().Select(p => p.GetType().Name).Distinct());
		}
		s["stars"] = GameGlobalData.StarAmount.ToString();
		GamePlayCtrl play = Object.FindObjectOfType<GamePlayCtrl>();
		if (play != null && play.GamePlay != null && play.GamePlay.activeSelf)
		{
			string round = play.GamePlayMode.ToString();
			LevelCtrl level = null;
			if (play.GamePlayMode == GameDef.EGamePlayMode.Arcade && play.ArcadeLevelMode != null)
			{
				round += " level " + play.ArcadeLevelMode.LevelNumber + " stars " + play.ArcadeLevelMode.StarGotInRuntime;
				level = play.ArcadeLevelMode.CurrentLevelCtrl;
			}
			else if (play.GamePlayMode == GameDef.EGamePlayMode.Mission && play.MissionMode != null && play.MissionMode.CurrMission != null)
			{
				round += " mission " + MissionModeCtrl.ToGoMissionNumber + " stars " + play.MissionMode.CurrMission.StarGotInRuntime;
				level = play.MissionMode.CurrMission;
			}
			else if (play.GamePlayMode == GameDef.EGamePlayMode.Endless && play.EndlessLevelMode != null)
			{
				round += " level " + play.EndlessLevelMode.LevelNumber + " score " + play.EndlessLevelMode.ScoreGotInRuntime;
			}
			if (level != null)
			{
				round += " wave " + (level.CurrentIdx + 1) + "/" + level.Waves.Length;
			}
			s["round"] = round;
			if (play.Player != null)
			{
				s["player HP"] = play.Player.CurrentHP + "/" + play.Player.MaxHP;
			}
			if (play.EnemyParent != null)
			{
				s["enemies"] = play.EnemyParent.GetComponentsInChildren<Enemy>().Length.ToString();
			}
		}
		else
		{
			s["round"] = "none";
		}
		return s;
	}
}
