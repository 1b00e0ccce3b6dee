/*
 * Drives the Menu scene through Play and Program.Step. It checks the first-run keys, the music and
 * sound toggles and their saved values, the steering mode and the settings and quit panels. It
 * also checks which scene Play and Store load, the sign-in buttons over the PlayGameServices stub,
 * and the URLs opened for sharing and more games. Button presses are steps such as
 * "MenuMethod:Play" and "SettingsMethod:musicbutton", and "Escape" is a key press.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void StartOnAFreshSaveSeedsTheFirstRunKeysPlaysMusicAndHidesTheSettings()
	{
		Play("Menu");
		var menu = Script<Menu>();
		// On a fresh save, the seeded order is IntroLevelIsDone 0, then SelectedBusNo,
		// UnlockedLevels, InitialPrefs and ControltypeSelected, each at 1.
		Assert.Equal((0, 1, 1, 1, 1), (Int("IntroLevelIsDone"), Int("SelectedBusNo"), Int("UnlockedLevels"), Int("InitialPrefs"), Int("ControltypeSelected")));
		// Fresh saves hold lower-case "true". After a toggle the same keys hold "False" with a
		// capital F, and the assertions compare those exact strings.
		Assert.Equal(("true", "true"), (PlayerPrefs.GetString("music"), PlayerPrefs.GetString("sound")));
		Assert.True(menu.Audio.isPlaying);
		Assert.False(menu.settingspanel.activeSelf);
		Assert.False(menu.QuitObj.activeSelf);
		Assert.True(menu.gsignin.activeSelf);
		Assert.False(menu.gsignout.activeSelf);
	}

	/// <summary>
	/// MusicOn works the other way round from its name: 0 plays the music and 1 keeps it silent.
	/// </summary>
	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void StartPlaysTheMusicOnlyWhileMusicOnIsZero(int musicOn, bool playing)
	{
		Play("Menu", "MusicOn=" + musicOn);
		Assert.Equal(playing, Script<Menu>().Audio.isPlaying);
	}

	[Theory]
	[InlineData(0, "SettingsText", true)]
	[InlineData(1, "SettingsText", false)]
	[InlineData(6, "Einstellungen", true)]
	public void StartLabelsTheLanguageAndShowsTheOtherLanguageSettingsUnlessEnglish(int language, string settings, bool others)
	{
		Play("Menu", "SelectedLanguage=" + language);
		var menu = Script<Menu>();
		// The settings argument is only compared for language 6. For languages 0 and 1,
		// SettingsText is expected to stay null, meaning it is never labelled.
		Assert.Equal(language == 6 ? settings : null, menu.SettingsText.text);
		Assert.Equal(others, menu.ForOtherLangSettings.activeSelf);
		Assert.Equal(others, menu.NoAdsForLang.activeSelf);
		// NoAdsForLang1 is always shown in the opposite state to NoAdsForLang.
		Assert.Equal(!others, menu.NoAdsForLang1.activeSelf);
	}

	[Fact]
	public void SettingsButtonOpensThePanelThatCloseEscapeCloseAndSelectLanguageLeaves()
	{
		Play("Menu", "MenuMethod:SettingsButton");
		var menu = Script<Menu>();
		Assert.True(menu.settingspanel.activeSelf);
		Assert.False(menu.menupanel.activeSelf);
		Program.Step("SettingsMethod:close");
		Assert.False(menu.settingspanel.activeSelf);
		Assert.True(menu.menupanel.activeSelf);
		Program.Step("MenuMethod:SettingsButton");
		// With the settings panel open, Escape closes the panel without opening the quit dialog.
		Program.Step("Escape");
		Assert.False(menu.settingspanel.activeSelf);
		Assert.False(menu.QuitObj.activeSelf);
		Program.Step("SettingsMethod:SelectLanguage");
		// The expected scene name is spelled "Selectlanguage", with a lower-case l, unlike the
		// "SelectLanguage" that LoadingNew activates.
		Assert.Equal("Selectlanguage", Scene);
	}

	[Fact]
	public void TheMusicButtonStopsTheMusicAtTheFirstPressAndSavesIt()
	{
		// The first press turns the music off: MusicOn becomes 1 and "music" becomes "False". The
		// second press sets MusicOn back to 0 and plays again.
		Play("Menu", "SettingsMethod:musicbutton");
		var menu = Script<Menu>();
		Assert.False(menu.Audio.isPlaying);
		Assert.Equal((1, "False"), (Int("MusicOn"), PlayerPrefs.GetString("music")));
		Assert.True(menu.musicoff.activeSelf);
		Assert.False(menu.musicon.activeSelf);
		Program.Step("SettingsMethod:musicbutton");
		Assert.True(menu.Audio.isPlaying);
		Assert.Equal(0, Int("MusicOn"));
		Assert.True(menu.musicon.activeSelf);
		Program.Step("MenuMethod:Play");
		// The music choice carries over: the Loading scene's Audio is playing after Play.
		Assert.True(Script<Loading>().Audio.isPlaying);
	}

	[Fact]
	public void TheSoundButtonSilencesTheClicksOnEveryScreen()
	{
		Play("Menu", "IntroLevelIsDone=1", "SettingsMethod:soundbutton");
		var menu = Script<Menu>();
		Assert.Equal((1, "False"), (Int("SoundOn"), PlayerPrefs.GetString("sound")));
		Assert.True(menu.soundoff.activeSelf);
		// The one-shot count is taken before pressing Left. An unchanged count afterwards shows
		// the click was silenced, and LevelSelection's Audio later records none at all.
		int clicks = menu.Audio.oneShots;
		Program.Step("SettingsMethod:Left");
		Assert.Equal(clicks, menu.Audio.oneShots);
		Program.Step("MenuMethod:Play");
		Program.Step("LevelFunctions:UPClose");
		Assert.Equal(0, Script<LevelSelection>().Audio.oneShots);
	}

	[Fact]
	public void TheSteeringModeIsSavedAndShown()
	{
		Play("Menu", "SettingsMethod:Right");
		var modes = Script<Menu>().modes;
		// Right moves ControltypeSelected from 1 to 2 and shows modes[1]. Left moves it back to 1.
		Assert.Equal(2, Int("ControltypeSelected"));
		Assert.Equal((false, true), (modes[0].activeSelf, modes[1].activeSelf));
		Program.Step("SettingsMethod:Left");
		Assert.Equal(1, Int("ControltypeSelected"));
		Assert.Equal((true, false), (modes[0].activeSelf, modes[1].activeSelf));
	}

	[Theory]
	[InlineData(0, "Loading")]
	[InlineData(1, "LevelSelection")]
	public void PlayLoadsTheIntroUntilItIsDone(int introDone, string scene)
	{
		// IntroLevelIsDone 0 sends Play to the Loading scene, and 1 sends it to LevelSelection.
		Play("Menu", "IntroLevelIsDone=" + introDone, "MenuMethod:Play");
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void StoreLoadsTheStore()
	{
		Play("Menu", "MenuMethod:Store");
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWhoseNoHidesItAndYesQuits()
	{
		Play("Menu", "Escape");
		var menu = Script<Menu>();
		Assert.True(menu.QuitObj.activeSelf);
		Program.Step("MenuMethod:No");
		Assert.False(menu.QuitObj.activeSelf);
		// Engine.quit is set only by the Application.Quit stub, so false after No means Quit was
		// never called.
		Assert.False(Engine.quit);
		Program.Step("Escape");
		Program.Step("MenuMethod:Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GplusSignsInAndGoutSignsOut()
	{
		Play("Menu", "MenuMethod:Gplus");
		var menu = Script<Menu>();
		// The Gplus press signs in through the PlayGameServices stub, which sets its flag and
		// raises authenticationSucceededEvent. The sign-in and sign-out buttons then swap.
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal((false, true), (menu.gsignin.activeSelf, menu.gsignout.activeSelf));
		Program.Step("MenuMethod:LeaderBoard");
		// No assertion follows LeaderBoard and Achievements, so these presses only have to run
		// without throwing.
		Program.Step("MenuMethod:Achievements");
		Program.Step("MenuMethod:Gout");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.Equal((true, false), (menu.gsignin.activeSelf, menu.gsignout.activeSelf));
	}

	[Fact]
	public void ShareOpensTheFeedDialogForTheGameAndMoreGamesTheStorePage()
	{
		Play("Menu", "gameName=Bus game", "description=Drive the bus", "MenuMethod:FBShare");
		// The name and description are URL-encoded, so spaces become + and ":/" becomes %3A%2F.
		// For example, "Bus game" appears as "Bus+game".
		Assert.Equal("http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=http%3A%2F%2Fgames.example%2Fshare%2Ffb%2F"
			+ "&name=Bus+game&caption=Bus+game&description=Drive+the+bus&redirect_uri=https%3A%2F%2Fwww.facebook.com%2F", Engine.openedURL);
		Program.Step("MenuMethod:moregames");
		// The more-games URL is compared with its space left unencoded.
		Assert.Equal("market://search?q=pub:Sample Studio", Engine.openedURL);
	}

	[Fact]
	public void RemoveAdsIsAnsweredUnpaidAndGrantsNothing()
	{
		Play("Menu", "MenuMethod:remnoveads");
		// With no product owned, the remove-ads press writes no NoAdsDone key.
		Assert.False(PlayerPrefs.HasKey(gameConfigs.NoAdsDone));
	}
}
