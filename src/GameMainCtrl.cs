/*
 * Persistent singleton that starts the app. Awake keeps it across scene loads, caps the frame rate
 * at 60 and hooks log messages. Start loads localization, then enters the main menu, which hands
 * off to StartDemoGame straight away. Errors and exceptions logged anywhere are sent as a Unity
 * Analytics custom event.
 */
using UnityEngine;

public class GameMainCtrl : MonoSingleton<GameMainCtrl>
{
	public EMainState MainState = EMainState.StudioLogoShow;

	public void Awake()
	{
        DontDestroyOnLoad(this.gameObject);
		Application.targetFrameRate = 60;
		Application.logMessageReceived += LogCallback;
	}

	private void Start()
	{
		// Localization is loaded before any game or panel starts.
		JsonLocalization.LoadAndInit ();

        this.StartMainMenu();
	}


    public void StartMainMenu()
    {
        MainState = EMainState.MainMenu;
        // MainState is MainMenu only briefly, because StartDemoGame sets it to GamePlaying at
        // once.
        StartDemoGame();
    }

	/// <summary>
	/// Dev modes start a game directly. With NoDev, the current game is destroyed and the main panel
	/// is shown. Any other mode changes only MainState.
	/// </summary>
	public void StartDemoGame()
	{
		this.MainState = EMainState.GamePlaying;

		if (GamePlayCtrl.Instance.Dev.DevMode == DevCtrl.EDevMode.ArcadeModeDev)
		{
			GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Arcade);
			return;
		}

		if (GamePlayCtrl.Instance.Dev.DevMode == DevCtrl.EDevMode.MissionModeDev)
		{
			GamePlayCtrl.Instance.StartGame(GameDef.EGamePlayMode.Mission);
			return;
		}

		if (GamePlayCtrl.Instance.Dev.DevMode == DevCtrl.EDevMode.NoDev)
		{
			GamePlayCtrl.Instance.DestroyCurrentGamePlay();
			UICanvas.Instance.EnterMainPanel();
		}

	}



    public enum EMainState
    {
        StudioLogoShow,
        MainMenu,
        GamePlaying,
    }


	public void LogCallback(string condition, string stackTrace, LogType type)
	{
		string msg = "";
		switch (type)
		{
		case LogType.Error:
			msg = "Sorry, There is something wrong! Please let me known and quit game. T^T\n[ERROR] condition=" + condition +
			", stackTrace=" + stackTrace;
			msg += "\n------------------------------------\n";
			break;
		case LogType.Exception:
			msg = "Sorry, There is something wrong! Please let me known and quit game. T^T" +
			"[EXCEPTION] condition=" + condition + ", stackTrace=" + stackTrace;
			msg += "\n------------------------------------\n";
			break;
		}

		if (!string.IsNullOrEmpty(msg))
		{
			string eventFullInfo = "";
			eventFullInfo = condition + "___" + stackTrace;
			eventFullInfo = eventFullInfo.Replace('\n', '@');
			string sendEventKey = "GamePlayError";
			System.Collections.Generic.Dictionary<string, object> dic = new System.Collections.Generic.Dictionary<string, object>();
			dic.Add("full_info", eventFullInfo);
			UnityEngine.Analytics.Analytics.CustomEvent(sendEventKey, dic);
		}
	}
}
