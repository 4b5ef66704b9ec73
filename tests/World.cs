using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scenes as the example does, with a fresh save, and steps the frame loop.
/// </summary>
public static class World
{
	public static void Fresh()
	{
		EngineHost.Reset();
		// The run's own save (the process id in its name), so a run beside another does not share it.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".json");
		PlayerPrefs.DeleteAll();
		JsonLocalization.ResetCurrentLan();
		Screen.SetResolution(1920, 1080, true);
		SceneBuilder.Clear();
		GameScenes.Register();
		// What a test leaves in statics: the system language, the auto-aim option kept once read, the mission and endless options.
		Application.systemLanguage = SystemLanguage.English;
		GameGlobalConf.AutoAim = 0;
		MissionModeCtrl.ToGoMissionNumber = 0;
		EndlessLevelModeCtrl.SetNextToGoOptions(EndlessLevelModeCtrl.ESubMode.Arcade, EndlessLevelModeCtrl.EIllumination.Normal, ArcadeLevelModeCtrl.ECharactor.Archer);
		Round.Exceptions.Clear();
	}

	/// <summary>A fresh save, the main scene loaded and its first frames run: the main menu is up.</summary>
	public static void StartMain()
	{
		Fresh();
		SceneManager.LoadScene(1);
		EngineHost.Run(2);
	}

	/// <summary>The app closed and opened again on the same save: the logo scene, then the main menu.</summary>
	public static void Restart()
	{
		EngineHost.Reset();
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
		SceneBuilder.Clear();
		SceneManager.LoadScene(0);
		EngineHost.RunSeconds(3.2f);
	}

	public static T Find<T>() where T : Component
	{
		return (T)Program.Find(typeof(T));
	}

	/// <summary>A press as the example reads it, then one frame.</summary>
	public static object Press(string line)
	{
		object r = Program.Press(line);
		EngineHost.Step();
		return r;
	}

	public static void Run(float seconds)
	{
		EngineHost.RunSeconds(seconds);
	}
}

/// <summary>What the round tests share: a save past the tutorial, the arcade and endless starts, frames until something happens, and the exceptions the engine logged.</summary>
public static class Round
{
	public static readonly List<string> Exceptions = new List<string>();

	static Round()
	{
		Application.logMessageReceived += (condition, stack, type) =>
		{
			if (type == LogType.Exception)
			{
				Exceptions.Add(condition + "\n" + stack);
			}
		};
	}

	public static GamePlayCtrl Play { get { return GamePlayCtrl.Instance; } }

	/// <summary>The main menu on a fresh save.</summary>
	public static void Fresh()
	{
		World.StartMain();
		UnityEngine.Random.InitState(2); // the same waves and draws each run
	}

	/// <summary>The main menu on a save that has passed the tutorial once and holds these stars.</summary>
	public static void Menu(int stars = 0)
	{
		Fresh();
		GameStatistic.SaveAddition(GameStatistic.EItem.PassTutorialCnt, 1);
		GameGlobalData.AddStars(stars);
	}

	/// <summary>The arcade options: difficulty and character (ArcadeLevelModeCtrl's enum values), then start.</summary>
	public static void Arcade(int difficulty = 1, int charactor = 3, int stars = 0)
	{
		Menu(stars);
		World.Press("UICanvas.EnterGuardSubModePanel true");
		World.Press("UIArcadeModeOptionCtrl.SetDifficulty " + difficulty);
		World.Press("UIArcadeModeOptionCtrl.SetCharactor " + charactor);
		World.Press("UIArcadeModeOptionCtrl.StartArcade");
		World.Run(0.1f);
	}

	/// <summary>A save past one normal run, the endless view, then start.</summary>
	public static EndlessLevelModeCtrl Endless()
	{
		Menu();
		GameStatistic.SaveAddition(GameStatistic.EItem.PassNormalCnt, 1);
		World.Press("UICanvas.EnterGuardSubModePanel false true");
		World.Press("UIEndlessModeCtrl.StartEndless");
		World.Run(0.1f);
		return Play.EndlessLevelMode;
	}

	/// <summary>Fires until the endless level is over and its complete panel opens.</summary>
	public static void ClearLevel()
	{
		World.Press("PlayerInputCtrl.Fire");
		Assert.True(Until(() => Open(UICanvas.Instance.PanelEndlessLevelComplete), 60));
	}

	/// <summary>Steps frames until done holds, for at most that many seconds; says whether it held.</summary>
	public static bool Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
		{
			EngineHost.Step();
		}
		return done();
	}

	public static bool Open(Component panel)
	{
		return panel.gameObject.activeInHierarchy;
	}

	public static void NoExceptions()
	{
		Assert.True(Exceptions.Count == 0, string.Join("\n", Exceptions));
	}
}

