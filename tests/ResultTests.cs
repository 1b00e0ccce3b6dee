/*
 * Checks the win and loss screens. LevelComplete unlocks a level and pays coins, reveals its stars
 * and buttons in turn, and updates the intro flag and puzzle counter on Next. LevelFailed picks
 * its panel and message from LevelFailCond, sets its header from SelectedLanguage, and reveals
 * Retry with a delay. It also checks the scenes each button and Escape load, using the same flow
 * on both screens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelCompleteTests : SceneTest
{
	/// <summary>
	/// Level 4 with 4 unlocked is the newest, so UnlockedLevels becomes 5 and coins go from 100 to
	/// 100 + 3000 + 500 = 3600. Level 2 is a replay, so unlocked stays 4 and coins become 100 +
	/// 1500 + 100 = 1700.
	/// </summary>
	[Theory]
	[InlineData(4, 5, 3600, "3000", "500")]
	[InlineData(2, 4, 1700, "1500", "100")]
	public void AFirstClearOfTheNewestLevelUnlocksTheNextAndPaysMoreThanAReplay(int level, int unlocked, int coins, string score, string bonus)
	{
		Play("LevelComplete", "SelectedLevel=" + level, "UnlockedLevels=4", "TotalCoins=100", "SelectedLanguage=10");
		var complete = Script<LevelComplete>();
		Assert.Equal((unlocked, coins), (Int("UnlockedLevels"), Int("TotalCoins")));
		Assert.Equal((score, bonus, coins.ToString()), (complete.LevelScoreAch.text, complete.BonusScoreAch.text, complete.TotalScoreAch.text));
		Assert.Equal("Niveau voltooid", complete.StoreText.text);
	}

	[Fact]
	public void StarsAndButtonsAreRevealedInTurn()
	{
		Engine.SceneBuilder = Scenes.Build;
		Engine.Load("LevelComplete");
		Engine.Frame();
		var complete = Script<LevelComplete>();
		var revealed = new[] { complete.star1, complete.home, complete.star2, complete.moregames, complete.star3, complete.next };
		// At each check, the first shown of the six are active and the rest hidden. Every
		// Run(0.2f) reveals two more, in the order star1, home, star2, moregames, star3, next.
		foreach (int shown in new[] { 0, 2, 4, 6 })
		{
			Assert.Equal(Enumerable.Range(0, 6).Select(i => i < shown), revealed.Select(image => image.gameObject.activeSelf));
			Engine.Run(0.2f);
		}
		Engine.Run(0.4f);
		// After a further Run(0.4f), the last revealed button has settled at full scale.
		Assert.Equal(Vector3.one, complete.next.transform.localScale);
	}

	[Fact]
	public void NextAfterTheIntroMarksItDoneAndLoadsLevelSelection()
	{
		Play("LevelComplete", "IntroLevelIsDone=0", "LevelCompFun:Next");
		// The first Next after the intro sets IntroLevelIsDone to 1 and starts CountForPuzzle at
		// 1.
		Assert.Equal((1, 1), (Int("IntroLevelIsDone"), Int("CountForPuzzle")));
		Assert.Equal("LevelSelection", Scene);
	}

	/// <summary>
	/// A count of 4 becomes 5, and a count of 5 wraps to 2.
	/// </summary>
	[Theory]
	[InlineData(4, 5)]
	[InlineData(5, 2)]
	public void NextCountsThePuzzleCounterWhichWrapsAtFive(int count, int next)
	{
		Play("LevelComplete", "IntroLevelIsDone=1", "CountForPuzzle=" + count, "LevelCompFun:Next");
		Assert.Equal(next, Int("CountForPuzzle"));
		Assert.Equal("LevelSelection", Scene);
	}

	[Theory]
	[InlineData("LevelComplete", "MoreGames", "LevelCompFun:Home")]
	[InlineData("LevelFailed", "FailedFunctions:moregames", "FailedFunctions:Home")]
	public void OnTheWinAndLossScreensMoreGamesOpensTheStorePageEscapeLeavesForLevelSelectionAndHomeForTheMenu(string scene, string moreGames, string home)
	{
		Play(scene, moreGames);
		Assert.Equal("market://search?q=pub:daldaLor Entertainment", Engine.openedURL);
		Program.Step("Escape");
		Assert.Equal("LevelSelection", Scene);
		// A second Play in the same test reloads the scene with only the new step.
		Play(scene, home);
		Assert.Equal("Menu", Scene);
	}
}

public class LevelFailedTests : SceneTest
{
	[Theory]
	[InlineData(1, "Type1")]
	[InlineData(2, "Type2")]
	public void StartShowsThePanelAndTheMessageForTheCauseTheLanguageAndTheVariant(int cause, string type)
	{
		Play("LevelFailed", "LevelFailCond=" + cause, "SelectedLanguage=1");
		var failed = Script<LevelFailed>();
		// LevelFailCond 1 shows ForTime and 2 shows ForCrash, never both.
		Assert.Equal((cause == 1, cause == 2), (failed.ForTime.activeSelf, failed.ForCrash.activeSelf));
		var shown = Engine.objects.Where(g => g.name.Contains("Type") && g.activeSelf).Select(g => g.name);
		// Exactly one message object is shown, named "Eng", then RandomNum + 1, then the type. For
		// example, RandomNum 0 with cause 2 gives "Eng1Type2".
		Assert.Equal(new[] { "Eng" + (failed.RandomNum + 1) + type }, shown);
		Assert.False(failed.StoreHeaderForLang.activeSelf);
	}

	[Fact]
	public void TheHeaderFollowsTheLanguageAndRetryIsRevealedAfterASecondsLittleMoreThanHalf()
	{
		PlayerPrefs.SetInt("SelectedLanguage", 9);
		Engine.SceneBuilder = Scenes.Build;
		Engine.Load("LevelFailed");
		var failed = Script<LevelFailed>();
		Assert.Equal("nivå Underkänd", failed.StoreText.text);
		// Retry is still hidden at 0.58 and shown by 0.62.
		Engine.Run(0.58f);
		Assert.False(failed.retry.gameObject.activeSelf);
		Engine.Run(0.04f);
		Assert.True(failed.retry.gameObject.activeSelf);
	}

	[Fact]
	public void RetryLoadsTheSelectedLevel()
	{
		Play("LevelFailed", "SelectedLevel=7", "IntroLevelIsDone=1", "FailedFunctions:Retry");
		// Retry loads the scene named "Level" plus SelectedLevel, and that scene holds a
		// PickupTrigger.
		Assert.Equal("Level7", Scene);
		Assert.NotNull(Script<PickupTrigger>());
	}
}
