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
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-prefs.json");
		PlayerPrefs.DeleteAll();
		JsonLocalization.ResetCurrentLan();
		Screen.SetResolution(1920, 1080, true);
		SceneBuilder.Clear();
		GameScenes.Register();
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
