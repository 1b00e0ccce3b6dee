// Stand-ins for the ad and social-button plug-ins, not the ad services: they log what they are asked, and
// show no ad once the no-ads key holds "true".
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static int test;
	public static string MENU_page = "menu";
	public static string LEVELCOMPLETE_page = "levelcomplete";
	public static string LEVELFAIL_page = "levelfail";
	public static string NoAdsDone = "NoAdsDone";
	public string gameName;
	public string description;

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page, int index) =>
		Debug.Log(PlayerPrefs.GetString(NoAdsDone) == "true" ? "gameConfigs: no ads on " + page : "gameConfigs: ad " + index + " on " + page);

	internal static void Reset()
	{
		mee = null;
		test = 0;
	}
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake()
	{
		mee = this;
	}

	public void ShoweButtons() => Debug.Log("PlusButtons: shown");
	public void HideButtons() => Debug.Log("PlusButtons: hidden");
}
