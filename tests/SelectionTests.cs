/*
 * Checks LevelSelection and BusSelection. LevelSelection locks levels past UnlockedLevels, selects
 * the highest unlocked one, opens its upgrade panel for some counts, and gates OpenLevel.
 * BusSelection browses eight buses, buys buses and colours with TotalCoins, sends a player short
 * of coins to the Store, and saves the bus on Play. Both screens label themselves from
 * SelectedLanguage and leave on Escape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : SceneTest
{
	[Fact]
	public void StartLocksTheLevelsPastTheUnlockedOnesAndSelectsTheHighest()
	{
		Play("LevelSelection", "UnlockedLevels=3", "SelectedLevel=1", "SelectedLanguage=4");
		var selection = Script<LevelSelection>();
		// With UnlockedLevels 3, the first three levels keep their own sprite, the rest show
		// lockimg, and SelectedLevel is raised from 1 to 3.
		Assert.All(selection.levels.Take(3), level => Assert.NotSame(selection.lockimg, level.sprite));
		Assert.All(selection.levels.Skip(3), level => Assert.Same(selection.lockimg, level.sprite));
		Assert.Equal(3, Int("SelectedLevel"));
		Assert.Equal("Choisir le niveau", selection.StoreText.text);
		Assert.True(selection.StoreHeaderForLang.activeSelf);
	}

	[Theory]
	[InlineData(3, false)]
	[InlineData(4, true)]
	[InlineData(5, false)]
	public void TheUpgradePanelOpensAtAnEvenCountOverThree(int unlocked, bool shown)
	{
		Play("LevelSelection", "UnlockedLevels=" + unlocked);
		Assert.Equal(shown, Script<LevelSelection>().UpgOBj.activeSelf);
	}

	[Fact]
	public void OpenLevelOnAnUnlockedLevelSavesItAndLoadsBusSelection()
	{
		Play("LevelSelection", "UnlockedLevels=3", "OpenLevel:2");
		Assert.Equal(2, Int("SelectedLevel"));
		Assert.Equal("BusSelection", Scene);
	}

	[Theory]
	[InlineData(3, "OpenLevel:5")]
	[InlineData(4, "OpenLevel:2")]
	public void OpenLevelIgnoresALockedLevelAndAnyWhileTheUpgradePanelIsOpen(int unlocked, string step)
	{
		// Level 5 is locked when 3 are unlocked. With 4 unlocked, the upgrade panel is open and
		// blocks even level 2. In both cases SelectedLevel stays at the highest unlocked level.
		Play("LevelSelection", "UnlockedLevels=" + unlocked, step);
		Assert.Equal(unlocked, Int("SelectedLevel"));
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void UnlockLevelsIsUnpaidUpCloseClosesThePanelAndUpgradeLoadsBusSelection()
	{
		Play("LevelSelection", "UnlockedLevels=4", "LevelFunctions:UnlockLevels", "LevelFunctions:UPClose");
		// UnlockLevels grants nothing here: UnlockedLevels stays 4.
		Assert.Equal(4, Int("UnlockedLevels"));
		Assert.False(Script<LevelSelection>().UpgOBj.activeSelf);
		Program.Step("LevelFunctions:Upgrade");
		Assert.Equal("BusSelection", Scene);
	}

	[Fact]
	public void EscapeClosesTheUpgradePanelFirstThenGoesToTheMenuAsHomeDoes()
	{
		// The first Escape only closes the upgrade panel, and the second one leaves for Menu.
		Play("LevelSelection", "UnlockedLevels=4", "Escape");
		Assert.False(Script<LevelSelection>().UpgOBj.activeSelf);
		Assert.Equal("LevelSelection", Scene);
		Program.Step("Escape");
		Assert.Equal("Menu", Scene);
		Play("LevelSelection", "LevelFunctions:Home");
		Assert.Equal("Menu", Scene);
	}
}

public class BusSelectionTests : SceneTest
{
	/// <summary>
	/// The steps come after the base settings, so they run with bus 1 selected and prices of 0 for
	/// bus 1 and 2000 to 8000 for buses 2 to 8.
	/// </summary>
	static void Select(params string[] steps) => Play(new[] { "BusSelection", "SelectedBusNo=1",
		"busprices=0,2000,3000,4000,5000,6000,7000,8000" }.Concat(steps).ToArray());

	[Fact]
	public void AFreshSaveShowsTheFirstBusInItsOwnColourForNothing()
	{
		// With no prices or bus given, bus 1 is shown and the 500 coins are left untouched.
		Play("BusSelection", "TotalCoins=500");
		Assert.True(Script<BusSelection>().buses[0].activeSelf);
		Assert.Equal((500, "BusSelection"), (Int("TotalCoins"), Scene));
	}

	[Fact]
	public void BrowsingShowsOneBusWithItsLockAndPriceOrAvailable()
	{
		// Right moves to bus 2. Its 2000 price is above the 100 coins, so it is locked with the
		// price shown. Going back Left to the owned bus 1 shows "Available".
		Select("TotalCoins=100", "BusFunctions:Right");
		var selection = Script<BusSelection>();
		Assert.Equal(new[] { false, true, false, false, false, false, false, false }, selection.buses.Select(b => b.activeSelf));
		Assert.True(selection.lockimg.gameObject.activeSelf);
		Assert.Equal(("2000", "100"), (selection.pricetext.text, selection.totcoinstext.text));
		Assert.True(selection.LeftBtn.activeSelf && selection.RightBtn.activeSelf);
		Program.Step("BusFunctions:Left");
		Assert.False(selection.lockimg.gameObject.activeSelf);
		Assert.Equal("Available", selection.pricetext.text);
	}

	[Theory]
	[InlineData(1, "Left")]
	[InlineData(8, "Right")]
	public void LeftAndRightStopAtTheFirstAndLastBusWhoseArrowIsHidden(int bus, string press)
	{
		Select("SelectedBusNo=" + bus, "BusFunctions:" + press);
		var selection = Script<BusSelection>();
		// BusSelection.bus stays at 1 or 8. It is static, which is why the SceneTest constructor
		// resets it to 1 before every test.
		Assert.Equal(bus, BusSelection.bus);
		Assert.False((press == "Left" ? selection.LeftBtn : selection.RightBtn).activeSelf);
	}

	[Fact]
	public void BuyWithEnoughCoinsPaysAndUnlocksTheBus()
	{
		// The steps cost 5400 - 400 (colour two on bus 1) - 2000 (bus 2) = 3000, and Bus2 becomes
		// 1.
		Select("TotalCoins=5400", "BusFunctions:Two", "BusFunctions:Right", "Buy");
		Assert.Equal((3000, 1), (Int("TotalCoins"), Int("Bus2")));
		Assert.False(Script<BusSelection>().lockimg.gameObject.activeSelf);
	}

	[Fact]
	public void BuyWithTooFewCoinsLoadsTheStore()
	{
		Select("TotalCoins=1999", "BusFunctions:Right", "Buy");
		Assert.Equal("Store", Scene);
		Assert.Equal((1999, 0), (Int("TotalCoins"), Int("Bus2")));
	}

	[Fact]
	public void AColourNotOwnedCosts400CoinsThenPaintsTheBusAndHidesItsPriceTag()
	{
		// Colour three on the owned bus 2 costs 400 of the 500 coins and sets Bus2Color3 and
		// Bus2Color 3. It applies the texture at index 2 and hides the price tag at index 1. The
		// second press is free, so 100 coins remain.
		Select("Bus2=1", "TotalCoins=500", "BusFunctions:Right", "BusFunctions:Three");
		var selection = Script<BusSelection>();
		Assert.Equal((100, 1, 3), (Int("TotalCoins"), Int("Bus2Color3"), Int("Bus2Color")));
		Assert.Same(selection.Bus2MatColors[2], selection.Bus2Obj.GetComponent<Renderer>().materials[0].mainTexture);
		Assert.False(selection.Bus2ColorPrices[1].activeSelf);
		Program.Step("BusFunctions:Three");
		Assert.Equal(100, Int("TotalCoins"));
	}

	[Fact]
	public void AColourRefusedForWantOfCoinsLoadsTheStore()
	{
		// 399 coins is one short of a colour's 400, so nothing is paid or owned.
		Select("TotalCoins=399", "BusFunctions:Two");
		Assert.Equal("Store", Scene);
		Assert.Equal((399, 0), (Int("TotalCoins"), Int("Bus1Color2")));
	}

	[Theory]
	[InlineData(1, "Loading", 2)]
	[InlineData(0, "BusSelection", 1)]
	public void PlaySavesTheBusAndLoadsLoadingUnlessTheBusIsLocked(int owned, string scene, int selected)
	{
		// An owned bus 2 is saved and sends Play to Loading. A locked bus 2 leaves the scene and
		// SelectedBusNo at 1.
		Select("Bus2=" + owned, "BusFunctions:Right", "BusFunctions:Play");
		Assert.Equal(scene, Scene);
		Assert.Equal(selected, Int("SelectedBusNo"));
	}

	[Fact]
	public void LabelsFollowTheLanguageUnlockAllIsUnpaidAndStoreLoadsTheStore()
	{
		// UnlockAllBuses grants nothing here: the Bus8 key is never written.
		Select("SelectedLanguage=5", "BusFunctions:UnlockAllBuses");
		var selection = Script<BusSelection>();
		Assert.Equal(("Muokkaa Bus", "Valitse Bus"), (selection.CutomizeText.text, selection.SelectBusText.text));
		Assert.True(selection.Customize.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Bus8"));
		Program.Step("BusFunctions:Store");
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void EscapeGoesBackToLevelSelection()
	{
		Select("Escape");
		Assert.Equal("LevelSelection", Scene);
	}
}
