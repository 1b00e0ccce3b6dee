// Stand-in for the Unity engine's static services, not Unity itself: Application, PlayerPrefs (in memory),
// Debug, Input, Screen, Time, Random and WWW, with only the members that src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The switch happens at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.nextScene = name;

		/// <summary>The switch happens at the end of the first frame in which allowSceneActivation is true.</summary>
		public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { scene = name };

		public static void OpenURL(string url)
		{
			Engine.openedURL = url;
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
			Debug.Log("Quit");
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) => values.Remove(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float deltaTime => Engine.step;
		public static float time => (float)Engine.now;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>min inclusive, max exclusive.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class WWW
	{
		public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
	}
}
