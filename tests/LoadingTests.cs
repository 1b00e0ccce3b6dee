/*
 * Checks the three loading screens. Loading and LoadingNew set their labels from SelectedLanguage,
 * take the morph sprite from morphimg, show a percentage from the fill, and activate their next
 * scene once the fill reaches one. Loading1 seeds the first-start PlayerPrefs keys and stays on
 * its own scene.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : SceneTest
{
	[Fact]
	public void LoadingLabelsAnimatesAndActivatesDriverSceneWhenTheFillReachesOne()
	{
		Play("Loading", "SelectedLanguage=2", "IntroLevelIsDone=1");
		var loading = Script<Loading>();
		Assert.Equal(("جار التحميل", "أرجو الإنتظار"), (loading.LoadingText.text, loading.PleaseWait.text));
		Assert.Contains(loading.morph.sprite, loading.morphimg);
		// The percentage is the fill times 200, rounded, then halved with integer division. For
		// example, a fill of 0.15 gives 30, then 15, then "15%".
		Assert.Equal((int)System.Math.Round(loading.loading.fillAmount * 200) / 2 + "%", loading.per.text);
		Assert.InRange(loading.loading.fillAmount, 0.1f, 0.2f);
		Program.Step("wait:8");
		Assert.Equal("DriverScene", Scene);
		Assert.NotNull(Script<PickupTrigger>());
	}

	[Fact]
	public void LoadingActivatesDriverSceneByTheTenSecondCallWhenTheFillFallsShort()
	{
		Play("Loading");
		// Replacing morphimg with sixty empty slots keeps the fill short of one at wait:8. The
		// scene switch then comes only after wait:2 more.
		Script<Loading>().morphimg = new Sprite[60];
		Program.Step("wait:8");
		Assert.Equal("Loading", Scene);
		Program.Step("wait:2");
		Assert.Equal("DriverScene", Scene);
	}

	[Fact]
	public void LoadingNewLabelsAndActivatesSelectLanguageWhenTheFillReachesOne()
	{
		Play("LoadingNew", "SelectedLanguage=8");
		var loading = Script<LoadingNew>();
		Assert.Equal(("Laster", "Vennligst vent"), (loading.LoadingText.text, loading.PleaseWait.text));
		Program.Step("wait:8");
		Assert.Equal("SelectLanguage", Scene);
	}

	[Fact]
	public void Loading1SeedsTheFirstStartKeysLabelsAndAnimatesWithoutLoadingAScene()
	{
		Play("Loading1", "MusicOn=1", "UnlockedLevels=7", "SelectedLanguage=7");
		var loading = Script<Loading1>();
		// The MusicOn of 1 passed in is reset to 0 and ControltypeSelected is seeded to 1, while
		// the given UnlockedLevels of 7 is kept.
		Assert.Equal((0, 0, 1, 0, 1, 7), (Int("MusicOn"), Int("SoundOn"), Int("ControltypeSelected"), Int("IntroLevelIsDone"), Int("SelectedBusNo"), Int("UnlockedLevels")));
		Assert.Equal(1, Int("Bus8Color"));
		Assert.Equal(("Caricamento in corso", "attendere prego"), (loading.LoadingText.text, loading.PleaseWait.text));
		Assert.Contains(loading.morph.sprite, loading.morphimg);
		// Even after wait:11 the scene is still Loading1, because this screen activates no other
		// scene.
		Program.Step("wait:11");
		Assert.Equal("Loading1", Scene);
	}

	[Fact]
	public void Loading1SeedsTheLanguageKeyThatTheScreensRead()
	{
		Play("Loading1");
		// Run with no settings, Loading1 still writes SelectedLanguage, so later screens find the
		// key present.
		Assert.True(PlayerPrefs.HasKey("SelectedLanguage"));
	}
}
