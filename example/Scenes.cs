// The scenes, which are not in the repository, as the engine would load them: each script on an object
// with an AudioSource, and the objects that the scripts' fields and look-ups need, with blank placeholders
// for the art. One filler for the fields, a few lines for what is particular to a scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>Fields that the scene leaves empty for the script to find for itself.</summary>
	static readonly string[] leftEmpty = { "PlayerObj" };
	/// <summary>Fields set in the scene to an object of another name.</summary>
	static readonly Dictionary<string, string> assigned = new Dictionary<string, string>
	{
		["ButtonsObj"] = "Buttons", ["ButtonsObj1"] = "Buttons1", ["ButtonsObj2"] = "Buttons2",
	};

	public static bool Build(string scene)
	{
		switch (scene)
		{
			case "Menu": Script<Menu>(); Script<InAppPurchaseManager>(); break;
			case "LevelSelection": Script<LevelSelection>(); break;
			case "BusSelection": BusSelection(); break;
			case "Loading": Script<Loading>(); break;
			case "LoadingNew": Script<LoadingNew>(); break;
			case "Loading1": Script<Loading1>(); break;
			case "LevelComplete": Script<LevelComplete>(); break;
			case "LevelFailed":
				Script<LevelFailed>();
				foreach (var f in typeof(LevelFailed).GetFields().Where(f => f.Name.EndsWith("Type1") || f.Name.EndsWith("Type2")))
					new GameObject(f.Name).SetActive(false);
				break;
			default:
				if (scene != "DriverScene" && !(scene.StartsWith("Level") && int.TryParse(scene.Substring(5), out _))) return false;
				DriverScene();
				break;
		}
		Script<gameConfigs>();
		Script<PlusButtonsAPIExample>();
		Fill();
		foreach (var page in Engine.objects.Select(g => g.GetComponent<ObjectivePage>()).Where(p => p))
			foreach (var language in page.LangObj) language.SetActive(false);
		return true;
	}

	static T Script<T>() where T : MonoBehaviour
	{
		var g = new GameObject(typeof(T).Name);
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	static void BusSelection()
	{
		var selection = Script<BusSelection>();
		new GameObject("lockimg").AddComponent<GUITexture>().transform.parent = selection.transform;
		foreach (var bus in new[] { "Bus2Obj", "Bus5Obj", "Bus6Obj", "Bus7Obj", "Bus8Obj" })
			new GameObject(bus).AddComponent<Renderer>().materials = new[] { new Material(), new Material() };
	}

	/// <summary>The driving level; while the intro is not done, with the intro's variants of the bus stop's scripts.</summary>
	static void DriverScene()
	{
		bool intro = PlayerPrefs.GetInt("IntroLevelIsDone") == 0;
		new GameObject("Camera").AddComponent<RCCCamManager>();
		var bus = new GameObject("Bus") { tag = "Player" };
		bus.AddComponent<BoxCollider>();
		bus.AddComponent<RCCCarCameraConfig>();
		foreach (var name in new[] { "GameManager", "Buttons", "Buttons1", "Buttons2" }) new GameObject(name);
		new GameObject("bustrigger").transform.position = new Vector3(0, 0, 2);
		for (int i = 1; i <= 5; i++) new GameObject("stop" + i).transform.position = new Vector3(i, 0, 6);
		var doors = new[] { "BusDoor1", "BusDoor11" }.Concat(Enumerable.Range(2, 7).SelectMany(n => new[] { "Bus" + n + "Door1", "Bus" + n + "Door2" }));
		foreach (var door in doors) new GameObject(door).AddComponent<Animator>().enabled = false;

		var stop = new GameObject("BusStop");
		var children = new[] { "ChildA", "ChildB", "ChildC" }.Select((name, i) =>
		{
			var child = new GameObject(name);
			child.transform.position = new Vector3(i, 0, 10);
			child.AddComponent<Animator>();
			if (intro) child.AddComponent<ChildrenTest1>(); else child.AddComponent<ChildrenTest>();
			// Seat markers in the bus, then the drop-off markers.
			new GameObject(name + "1").transform.position = new Vector3(i, 1, 0);
			new GameObject(name + "2").transform.position = new Vector3(i, 1, -2);
			new GameObject(name + "d1").transform.position = new Vector3(i, 0, 20);
			new GameObject(name + "d2").transform.position = new Vector3(i, 0, 30);
			return child;
		}).ToArray();
		if (intro) stop.AddComponent<ChildrenManager1>().children = children;
		else stop.AddComponent<ChildrenManager>().children = children;
		var trigger = new GameObject(intro ? "PickupTrigger1" : "PickupTrigger");
		trigger.transform.parent = stop.transform;
		trigger.AddComponent<BoxCollider>();
		if (intro) trigger.AddComponent<PickupTrigger1>(); else trigger.AddComponent<PickupTrigger>();

		var mission = new GameObject("MissionText");
		mission.AddComponent<GUIText>();
		mission.AddComponent<MissionText>().SizeForText = 40;
		Script<ObjectivePage>();
	}

	/// <summary>Every empty public field of every script: the scene's object of that name, else a blank placeholder.</summary>
	static void Fill()
	{
		foreach (var script in Engine.objects.ToList().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (field.GetValue(script) == null && !leftEmpty.Contains(field.Name))
					field.SetValue(script, Placeholder(script, field.Name, field.FieldType));
	}

	static object Placeholder(MonoBehaviour script, string name, Type type)
	{
		if (type.IsArray)
		{
			var element = type.GetElementType();
			var array = Array.CreateInstance(element, Length(name));
			// Objects in an array are new ones under one holder, named by their number.
			var holder = element == typeof(GameObject) || typeof(Component).IsAssignableFrom(element) ? new GameObject(name).transform : null;
			for (int i = 0; i < array.Length; i++)
			{
				if (!holder)
				{
					if (Placeholder(null, name + (i + 1), element) is object item) array.SetValue(item, i);
					continue;
				}
				var g = new GameObject((i + 1).ToString());
				g.transform.parent = holder;
				array.SetValue(element == typeof(GameObject) ? g : g.AddComponent(element), i);
			}
			return array;
		}
		if (type == typeof(string)) return name;
		var named = Engine.objects.FirstOrDefault(g => g.name == (assigned.TryGetValue(name, out var other) ? other : name));
		if (type == typeof(GameObject)) return named ?? new GameObject(name);
		if (typeof(Component).IsAssignableFrom(type))
			return script?.gameObject.GetComponent(type) ?? named?.GetComponent(type) ?? (named ?? new GameObject(name)).AddComponent(type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			var asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}

	/// <summary>As many as the scripts' indexes need: 201 loading sprites, so that the fill reaches 1.</summary>
	static int Length(string field) => field switch
	{
		"modes" => 2,
		"LangObj" => 10,
		"levels" or "TextsForLevels" => 30,
		"morphimg" => 201,
		_ when field.Contains("ColorPrices") => 4,
		_ when field.Contains("Colors") => 5,
		_ => 8,
	};
}
