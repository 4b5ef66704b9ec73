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
///   Class.Method args   calls a public method on the scene object of that class, as a button or
///                       key would ("Class:1.Method" on the second active one); arguments are
///                       numbers, true/false, enum names, words, or a scene object by class
///                       ("UIItem:1" is the second active UIItem). A press reaches only what is
///                       under the UI canvas, the input (PlayerInputCtrl) and the game over's retry,
///                       and not what has only disabled buttons
///   key NAME            presses the input action NAME (a key or pad button) for one frame
///   # ...               a comment
/// After each line it prints what changed. With --new-save it starts from an empty save.
/// </summary>
public static class Program
{
	static readonly List<string> _log = new List<string>();
	/// <summary>The store's purchase callbacks, on the canvas but called only by the store.</summary>
	static readonly string[] _refused = { "GamePurchaseCtrl.OnPurchaseSuccess", "GamePurchaseCtrl.OnPurchaseFail" };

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
		string[] named = parts[0].Substring(0, dot).Split(':');
		Type type = typeof(GameMainCtrl).Assembly.GetType(named[0]) ?? throw new ArgumentException("no class " + named[0]);
		string name = parts[0].Substring(dot + 1);
		string[] words = parts.Skip(1).ToArray();
		MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
			.FirstOrDefault(m => m.Name == name && m.GetParameters().Count(p => !p.IsOptional) <= words.Length && m.GetParameters().Length >= words.Length)
			?? throw new ArgumentException("no method " + parts[0] + " taking " + words.Length + " arguments");
		// A player reaches the canvas's buttons and panels, the input and the game over's retry; no
		// press reaches the store's callbacks, nor the engine's own members (Invoke reaches any method).
		string press = type.Name + "." + name;
		bool input = type == typeof(PlayerInputCtrl) || press == "GamePlayCtrl.RestartGame";
		if (_refused.Contains(press) || method.DeclaringType.Assembly != type.Assembly || method.IsStatic && !input)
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
		Component target = method.IsStatic ? null : (named.Length > 1 ? Active(type, int.Parse(named[1])) : Find(type)) ?? throw new ArgumentException("no " + type.Name + " in the scene");
		if (target != null && !input && target.GetComponentInParent<UICanvas>(true) == null)
		{
			throw new ArgumentException(parts[0] + " is not for a press");
		}
		if (target != null && !target.gameObject.activeInHierarchy && !(target is UIPanel && name == "OpenPanel"))
		{
			throw new ArgumentException(type.Name + " is not on screen");
		}
		// A disabled button ignores its click: a component (not a panel, whose other buttons are not its
		// fields) whose buttons are all disabled takes no press.
		List<UnityEngine.UI.Button> buttons = target == null || target is UIPanel ? new List<UnityEngine.UI.Button>()
			: target.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
			.Where(f => f.FieldType == typeof(UnityEngine.UI.Button)).Select(f => (UnityEngine.UI.Button)f.GetValue(target)).Where(b => b != null).ToList();
		if (buttons.Count > 0 && buttons.All(b => !b.interactable))
		{
			throw new ArgumentException(parts[0] + " is disabled");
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
			return Active(typeof(GameMainCtrl).Assembly.GetType(named[0]) ?? type, named.Length > 1 ? int.Parse(named[1]) : 0) ?? throw new ArgumentException("no " + word + " on screen");
		}
		return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	/// <summary>The scene's object of that class, active ones first.</summary>
	public static Component Find(Type type)
	{
		List<Component> found = All(type);
		return found.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
	}

	/// <summary>The scene's n-th active object of that class.</summary>
	static Component Active(Type type, int n)
	{
		return All(type).Where(c => c.gameObject.activeInHierarchy).ElementAtOrDefault(n);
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
