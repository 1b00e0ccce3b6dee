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

	/// <summary>The scene's script of that type, as the example built it.</summary>
	protected static T Script<T>() where T : MonoBehaviour => Object.FindObjectOfType<T>();

	protected static int Int(string key) => PlayerPrefs.GetInt(key);
}
