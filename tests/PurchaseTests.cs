/*
 * Checks in-app purchases through the GoogleIAB forSale and owned lists and GoogleIABManager's
 * purchaseSucceededEvent. It verifies that prices are saved once the inventory is queried, that
 * owned products are consumed and granted, and what each product in allSkus grants. The Menu scene
 * starts the flow.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests : SceneTest
{
	/// <summary>
	/// The index into allSkus picks the product: 0 removes ads, 1 to 5 add coins, 6 unlocks levels
	/// and 7 unlocks Bus8, as the theory below lists.
	/// </summary>
	static readonly string[] skus = InAppPurchaseManager.allSkus;

	[Fact]
	public void StartQueriesTheInventoryAfterFiveSecondsSavingPricesAndConsumingWhatIsOwned()
	{
		GoogleIAB.forSale.Add(new GoogleSkuInfo { productId = skus[1], price = "0.99" });
		GoogleIAB.owned.Add(new GooglePurchase { productId = skus[6] });
		// At wait:3 no price has been saved. After wait:2 more, the inventory has been queried.
		Play("Menu", "wait:3");
		Assert.False(PlayerPrefs.HasKey(skus[1]));
		Program.Step("wait:2");
		Assert.Equal("0.99", PlayerPrefs.GetString(skus[1]));
		Assert.Empty(GoogleIAB.owned);
		// Consuming the owned skus[6] grants UnlockedLevels 30. The prices array key holds the
		// joined prices "1|2|3".
		Assert.Equal(30, Int("UnlockedLevels"));
		Assert.Equal("1|2|3", PlayerPrefs.GetString(InAppPurchaseManager.pricesArrayKey));
	}

	[Theory]
	[InlineData(0, "NoAdsDone", "true")]
	[InlineData(1, "TotalCoins", 50010)]
	[InlineData(2, "TotalCoins", 100010)]
	[InlineData(3, "TotalCoins", 150010)]
	[InlineData(4, "TotalCoins", 200010)]
	[InlineData(5, "TotalCoins", 300010)]
	[InlineData(6, "UnlockedLevels", 30)]
	[InlineData(7, "Bus8", 1)]
	public void ASucceededPurchaseGrantsItsProduct(int product, string key, object granted)
	{
		Play("Menu", "TotalCoins=10");
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = skus[product] });
		// Engine.Prefs[key] is compared as an object, so the stored type must match: the string
		// "true" for NoAdsDone and ints elsewhere. For example, product 1 turns TotalCoins 10 into
		// 50010.
		Assert.Equal(granted, Engine.Prefs[key]);
	}

	[Fact]
	public void AFailedPurchaseQueriesAgainAndConsumesWhatIsOwned()
	{
		Play("Menu");
		GoogleIAB.owned.Add(new GooglePurchase { productId = skus[0] });
		Program.Step("MenuMethod:remnoveads");
		Assert.Empty(GoogleIAB.owned);
		// A remove-ads press that ends with the product owned still grants NoAdsDone, because the
		// re-query consumes it.
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
	}
}
