// Stand-in for the sign-in and leaderboard plug-in and its settings, not the service: signing in and out
// only flips a flag and raises the plug-in's events; scores, leaderboards and achievements are logged.
using System;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;

		public static bool isSignedIn() => signedIn;

		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("PlayGameServices: signed in");
			GPGManager.authenticationSucceededEvent?.Invoke("player");
		}

		public static void signOut()
		{
			signedIn = false;
			Debug.Log("PlayGameServices: signed out");
			GPGManager.userSignedOutEvent?.Invoke();
		}

		public static void submitScore(string leaderboardId, long score, string metadata) =>
			Debug.Log("PlayGameServices: score " + score + " to " + leaderboardId);

		internal static void Reset()
		{
			signedIn = false;
			GPGManager.authenticationSucceededEvent = null;
			GPGManager.authenticationFailedEvent = null;
			GPGManager.userSignedOutEvent = null;
		}
	}

	public static class GPGManager
	{
		public static Action<string> authenticationSucceededEvent;
		public static Action<string> authenticationFailedEvent;
		public static Action userSignedOutEvent;
	}
}

public static class GSConfig
{
	public static string LeaderBoardID = "leaderboard";

	public static void ShowLeaderBoard() => Debug.Log("GSConfig: show leaderboard " + LeaderBoardID);
	public static void ShowAchievements() => Debug.Log("GSConfig: show achievements");
	public static void checkAchievments() => Debug.Log("GSConfig: check achievements");
}
