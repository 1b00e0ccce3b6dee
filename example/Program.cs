// The start: it plays the engine's part for the game's scripts on the stand-in engine in stubs/. It builds
// a scene, runs its frames and applies the player's steps, printing what each changed.
//   dotnet run --project example -- <Scene> [Key=Value ...] [step ...]
// Key=Value: a public field of one of the scene's scripts, else a PlayerPrefs key, set before the scene starts.
// Steps: Method or Method:arg (a script's public method, as a button calls it), Escape, enter, wait:N.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static Snapshot before;
	static List<string> settings;

	public static void Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: dotnet run --project example -- <Scene> [Key=Value ...] [step ...]");
			return;
		}
		Start(args[0], args.Skip(1).Where(a => a.Contains('=')).ToArray());
		foreach (var step in args.Skip(1).Where(a => !a.Contains('='))) Step(step);
	}

	/// <summary>Loads the scene with the saved game and fields given, and runs its first second.</summary>
	public static void Start(string scene, params string[] keyValues)
	{
		Engine.SceneBuilder = Build;
		before = new Snapshot();
		settings = keyValues.ToList();
		// Keys that no script has as a field are the saved game, which a scene's builder may read.
		foreach (var kv in settings.ToList())
			if (!typeof(Menu).Assembly.GetTypes().Any(t => typeof(MonoBehaviour).IsAssignableFrom(t) && Settable(t.GetField(Key(kv)))))
				Apply(kv, null);
		Console.WriteLine("> " + scene);
		Engine.Load(scene);
		Run(1);
	}

	public static void Step(string step)
	{
		before = new Snapshot();
		Console.WriteLine("> " + step);
		var parts = step.Split(':', 2);
		string arg = parts.Length > 1 ? parts[1] : null;
		float seconds = 1;
		if (parts[0] == "wait") seconds = Math.Max(1, float.Parse(arg, CultureInfo.InvariantCulture));
		else if (parts[0] == "Escape") Engine.PressKey(KeyCode.Escape);
		else if (parts[0] == "enter") Enter();
		else Click(parts[0], arg);
		Run(seconds);
	}

	static void Run(float seconds)
	{
		Engine.Run(seconds);
		before.Report();
	}

	/// <summary>The player's bus drives into the bus stop's trigger.</summary>
	static void Enter()
	{
		var bus = Engine.objects.First(g => g.tag == "Player").GetComponent<Collider>();
		var trigger = Engine.objects.FirstOrDefault(g => g.GetComponent<PickupTrigger>() || g.GetComponent<PickupTrigger1>());
		if (trigger) Engine.TriggerEnter(trigger, bus);
	}

	/// <summary>Calls the public method on the scene's script that has it, as a UI button does.</summary>
	static void Click(string method, string arg)
	{
		foreach (var script in Engine.Scripts())
		{
			var info = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (info == null) continue;
			var parameter = info.GetParameters().FirstOrDefault();
			object value = parameter == null ? null : parameter.ParameterType == typeof(GameObject)
				? Engine.objects.FirstOrDefault(g => g.name == arg) : Convert(arg, parameter.ParameterType);
			Engine.Call(script, method, value, out _);
			return;
		}
		Console.WriteLine("  no script here has " + method);
	}

	/// <summary>After the scene's objects are built and before its scripts wake: the fields given, then the state as built.</summary>
	static bool Build(string scene)
	{
		bool built = Scenes.Build(scene);
		var scripts = Engine.objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		foreach (var kv in settings.ToList()) Apply(kv, scripts);
		before.Add(new Snapshot());
		return built;
	}

	static string Key(string kv) => kv.Split('=', 2)[0];

	static bool Settable(FieldInfo field) => field != null && !field.IsStatic &&
		(field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType) is Type t && (t.IsPrimitive || t == typeof(string));

	static void Apply(string kv, List<MonoBehaviour> scripts)
	{
		settings.Remove(kv);
		string key = Key(kv), value = kv.Split('=', 2)[1];
		var script = scripts?.FirstOrDefault(s => Settable(s.GetType().GetField(key)));
		if (script != null)
		{
			var field = script.GetType().GetField(key);
			field.SetValue(script, Convert(value, field.FieldType));
		}
		else if (int.TryParse(value, out int number)) PlayerPrefs.SetInt(key, number);
		else PlayerPrefs.SetString(key, value);
	}

	static object Convert(string value, Type type)
	{
		if (!type.IsArray) return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		var items = value.Split(',');
		var array = Array.CreateInstance(type.GetElementType(), items.Length);
		for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i], type.GetElementType()), i);
		return array;
	}

	/// <summary>What a player would see change: the scene, the saved game, objects, labels, animators, an address, a quit.</summary>
	class Snapshot
	{
		readonly string scene = Application.loadedLevelName;
		readonly Dictionary<string, object> prefs = new Dictionary<string, object>(Engine.Prefs);
		readonly Dictionary<GameObject, bool> shown = Engine.objects.ToDictionary(g => g, g => g.activeSelf);
		readonly Dictionary<Component, string> states = Engine.objects.SelectMany(g => g.components)
			.Select(c => (c, state: State(c))).Where(x => x.state != null).ToDictionary(x => x.c, x => x.state);
		readonly string url = Engine.openedURL;
		readonly bool quit = Engine.quit;

		static string State(Component c) => c switch
		{
			Text t => "label " + t.text,
			GUIText t => "label " + t.text,
			Animator a => "animator " + (a.enabled ? "on" : "off") + string.Concat(a.parameters.Select(p => ", " + p.Key + "=" + p.Value)),
			_ => null,
		};

		public void Add(Snapshot built)
		{
			foreach (var kv in built.shown) shown.TryAdd(kv.Key, kv.Value);
			foreach (var kv in built.states) states.TryAdd(kv.Key, kv.Value);
		}

		public void Report()
		{
			var now = new Snapshot();
			if (now.scene != scene) Console.WriteLine("  scene: " + now.scene);
			foreach (var kv in now.prefs.Where(kv => !prefs.TryGetValue(kv.Key, out var was) || !Equals(was, kv.Value)))
				Console.WriteLine("  PlayerPrefs " + kv.Key + " = " + kv.Value);
			foreach (var key in prefs.Keys.Where(k => !now.prefs.ContainsKey(k))) Console.WriteLine("  PlayerPrefs " + key + " deleted");
			foreach (var show in new[] { true, false })
			{
				var changed = now.shown.Where(kv => kv.Value == show && shown.TryGetValue(kv.Key, out var was) && was != show).Select(kv => Name(kv.Key)).ToList();
				if (changed.Count > 0) Console.WriteLine((show ? "  shown: " : "  hidden: ") + string.Join(", ", changed));
			}
			foreach (var kv in now.states.Where(kv => states.TryGetValue(kv.Key, out var was) && was != kv.Value))
				Console.WriteLine("  " + kv.Value.Split(' ')[0] + " " + Name(kv.Key.gameObject) + ": " + kv.Value.Split(' ', 2)[1]);
			if (now.url != url) Console.WriteLine("  opened: " + now.url);
			if (now.quit && !quit) Console.WriteLine("  quit");
		}

		static string Name(GameObject g) => g.transform.parent == null ? g.name : Name(g.transform.parent.gameObject) + "/" + g.name;
	}
}
