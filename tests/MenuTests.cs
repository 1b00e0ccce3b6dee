using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void StartOnAFreshSaveSeedsTheFirstRunKeysPlaysMusicAndHidesTheSettings()
	{
		Program.Start("Menu");
		var menu = Script<Menu>();
		Assert.Equal((0, 1, 1, 1, 1), (Int("IntroLevelIsDone"), Int("SelectedBusNo"), Int("UnlockedLevels"), Int("InitialPrefs"), Int("ControltypeSelected")));
		Assert.Equal(("true", "true"), (PlayerPrefs.GetString("music"), PlayerPrefs.GetString("sound")));
		Assert.True(menu.Audio.isPlaying);
		Assert.False(menu.settingspanel.activeSelf);
		Assert.False(menu.QuitObj.activeSelf);
	}
}
