using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProbeTests
{
	static void Dump(int secs)
	{
		for (int i = 0; i < secs; i++)
		{
			World.Run(1f);
			System.Console.Error.WriteLine(i + " " + string.Join(";", GameScenes.Status().Select(kv => kv.Key + "=" + kv.Value)));
		}
	}
	[Fact]
	public void ProbeEndless()
	{
		World.StartMain();
		List<string> errors = new List<string>();
		Application.logMessageReceived += (c, s, t) => { if (t == LogType.Exception || t == LogType.Error) errors.Add(c + s); };
		GameStatistic.SaveAddition(GameStatistic.EItem.PassTutorialCnt, 1);
		GameStatistic.SaveAddition(GameStatistic.EItem.PassNormalCnt, 1);
		World.Press("UICanvas.EnterGuardSubModePanel false true");
		World.Press("UIEndlessModeCtrl.StartEndless");
		World.Run(0.1f);
		World.Press("PlayerInputCtrl.Fire");
		Dump(40);
		var p = UICanvas.Instance.PanelEndlessLevelComplete;
		System.Console.Error.WriteLine("cards " + p.Cards.gameObject.activeSelf + " total " + p.TxtTotalScore.text);
		World.Press("UIPanelEndlessLevelComplete.ChooseCategory 0");
		World.Press("UIPanelEndlessLevelComplete.ChooseItem 0");
		Dump(3);
		System.Console.Error.WriteLine(string.Join("\n", errors));
	}
	[Fact]
	public void ProbeMission()
	{
		World.StartMain();
		List<string> errors = new List<string>();
		Application.logMessageReceived += (c, s, t) => { if (t == LogType.Exception || t == LogType.Error) errors.Add(c + s); };
		World.Press("UICanvas.EnterMissionPanel");
		World.Press("UIMissionItem.StartTheMission");
		World.Run(0.1f);
		World.Press("PlayerInputCtrl.Fire");
		Dump(30);
		System.Console.Error.WriteLine(string.Join("\n", errors));
	}
	[Fact]
	public void ProbeTutorial()
	{
		World.StartMain();
		List<string> errors = new List<string>();
		Application.logMessageReceived += (c, s, t) => { if (t == LogType.Exception || t == LogType.Error) errors.Add(c + s); };
		World.Press("UICanvas.EnterGuardSubModePanel");
		World.Run(0.1f);
		World.Press("PlayerInputCtrl.Fire");
		Dump(50);
		System.Console.Error.WriteLine(string.Join("\n", errors));
	}
}
