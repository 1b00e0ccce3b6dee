// Stand-in for the PlayerPrefsX helper script, not the script: it stores a string array in PlayerPrefs,
// elements joined by "|".
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetStringArray(string key, string[] value) => PlayerPrefs.SetString(key, string.Join("|", value));
}
