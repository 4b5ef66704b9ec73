using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part: registers the two scenes, loads the logo scene, then reads the player's
/// presses from standard input, one a line:
///   a number            runs that many frames (60 a second)
///   Class.Method args   calls a public method on the scene object of that class (a static method
///                       on the class itself), as a button or key would; arguments are numbers,
///                       true/false, enum names, words, or a scene object by class
///                       ("UIItem:1" is the second active UIItem)
///   key NAME            presses the input action NAME (a key or pad button) for one frame
///   # ...               a comment
/// After each line it prints what changed. With --new-save it starts from an empty save.
/// </summary>
public static class Program
{
	static readonly List<string> _log = new List<string>();
	/// <summary>Classes and methods that only the store, the ad network, the clock or the save call.</summary>
	static readonly string[] _refused = { "GamePurchaseCtrl.OnPurchaseSuccess", "GamePurchaseCtrl.OnPurchaseFail", "PlayLimitMgr", "ADUtil", "UnityADWrap", "GameGlobalData", "GameSave" };

	public static int Main(string[] args)
	{
		Application.logMessageReceived += (condition, stack, type) =>
		{
			if (type != LogType.Log)
			{
				_log.Add(type + ": " + condition);
			}
		};
		if (args.Contains("--new-save"))
		{
			PlayerPrefs.DeleteAll();
		}
		GameScenes.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		EngineHost.Step();
		Dictionary<string, string> last = new Dictionary<string, string>();
		Report(last);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			try
			{
				if (int.TryParse(line, out int frames))
				{
					EngineHost.Run(frames);
				}
				else
				{
					object result = Press(line);
					if (result != null)
					{
						Console.WriteLine("  = " + result);
					}
					EngineHost.Step();
				}
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Console.WriteLine("  ! " + inner.GetType().Name + ": " + inner.Message);
			}
			Report(last);
		}
		return 0;
	}

	/// <summary>Calls "Class.Method args" on the scene object of that class.</summary>
	public static object Press(string line)
	{
		string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (parts[0] == "key")
		{
			Rewired.ReInput.players.GetPlayer(0).Press(parts[1]);
			return null;
		}
		int dot = parts[0].LastIndexOf('.');
		Type type = typeof(GameMainCtrl).Assembly.GetType(parts[0].Substring(0, dot)) ?? throw new ArgumentException("no class " + parts[0].Substring(0, dot));
		string name = parts[0].Substring(dot + 1);
		string[] words = parts.Skip(1).ToArray();
		MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
			.FirstOrDefault(m => m.Name == name && m.GetParameters().Count(p => !p.IsOptional) <= words.Length && m.GetParameters().Length >= words.Length)
			?? throw new ArgumentException("no method " + parts[0] + " taking " + words.Length + " arguments");
		// No press reaches those, nor the engine's own members (Invoke by name reaches any method).
		if (_refused.Contains(type.Name) || _refused.Contains(type.Name + "." + name) || method.DeclaringType.Assembly != type.Assembly)
		{
			throw new ArgumentException(parts[0] + " is not for a press");
		}
		ParameterInfo[] ps = method.GetParameters();
		object[] values = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
		{
			values[i] = i < words.Length ? Convert(words[i], ps[i].ParameterType) : ps[i].DefaultValue;
		}
		// A button or key reaches only what is on screen, or opens a panel.
		Component target = method.IsStatic ? null : Find(type) ?? throw new ArgumentException("no " + type.Name + " in the scene");
		if (target != null && !target.gameObject.activeInHierarchy && !(target is UIPanel && name == "OpenPanel"))
		{
			throw new ArgumentException(type.Name + " is not on screen");
		}
		return method.Invoke(target, values);
	}

	static object Convert(string word, Type type)
	{
		if (type.IsEnum)
		{
			return Enum.Parse(type, word);
		}
		if (type == typeof(string))
		{
			return word;
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			// "UIItem:1" is the second active UIItem of the scene.
			string[] named = word.Split(':');
			Type t = typeof(GameMainCtrl).Assembly.GetType(named[0]) ?? type;
			List<Component> active = All(t).Where(c => c.gameObject.activeInHierarchy).ToList();
			return active[named.Length > 1 ? int.Parse(named[1]) : 0];
		}
		return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	/// <summary>The scene's object of that class, active ones first.</summary>
	public static Component Find(Type type)
	{
		List<Component> found = All(type);
		return found.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
	}

	public static List<Component> All(Type type)
	{
		List<Component> found = new List<Component>();
		foreach (Component root in SceneBuilder.Roots())
		{
			found.AddRange(root.GetComponentsInChildren<Component>(true).Where(type.IsInstanceOfType));
		}
		GamePlayCtrl play = UnityEngine.Object.FindObjectOfType<GamePlayCtrl>();
		if (play != null && play.GamePlay != null)
		{
			found.AddRange(play.GamePlay.GetComponentsInChildren<Component>(true).Where(type.IsInstanceOfType));
		}
		return found.Distinct().ToList();
	}

	/// <summary>Prints each status line that changed since the last report, then the new log lines.</summary>
	static void Report(Dictionary<string, string> last)
	{
		foreach (KeyValuePair<string, string> kv in GameScenes.Status())
		{
			if (!last.TryGetValue(kv.Key, out string old) || old != kv.Value)
			{
				Console.WriteLine("  " + kv.Key + ": " + kv.Value);
				last[kv.Key] = kv.Value;
			}
		}
		foreach (string l in _log)
		{
			Console.WriteLine("  " + l);
		}
		_log.Clear();
	}
}
