using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is global state: one test at a time, each from a new start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		BusSelection.bus = 1;
	}

	/// <summary>As the example's command line: the scene, Key=Value settings, then the steps.</summary>
	protected static void Play(params string[] args) => Program.Main(args);

	/// <summary>The scene's script of that type, as the example built it.</summary>
	protected static T Script<T>() where T : MonoBehaviour => Object.FindObjectOfType<T>();

	/// <summary>The scene's object of that name, shown or hidden.</summary>
	protected static GameObject Named(string name) => Engine.objects.First(g => g.name == name);

	protected static int Int(string key) => PlayerPrefs.GetInt(key);

	protected static string Scene => Application.loadedLevelName;
}
