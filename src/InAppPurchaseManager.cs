/*
 * Connects the game to Google Play billing through the GoogleIAB plugin and turns purchases into
 * saved PlayerPrefs rewards. Start initialises billing, attaches handlers to the static
 * GoogleIABManager events and, five seconds later, queries inventory for every entry in allSkus.
 * The inventory result caches the store's SKU details and prices and consumes each owned purchase.
 * Rewards are granted both when a purchase succeeds and when a consume succeeds, using the same
 * SKU-index mapping. A failed purchase runs the inventory query again.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {

	public static string pricesArrayKey="pricesArrayKey";
	/// <summary>
	/// Index order matters: both reward handlers map allSkus[0] to no-ads, 1 to 5 to coin packs, 6
	/// to the level unlock and 7 to the vehicle unlock.
	/// </summary>
	public static string[] allSkus = new string []{"com.daldalor.schoolbuszoodriving.noads",
	"com.daldalor.schoolbuszoodriving.50kcoins",
	"com.daldalor.schoolbuszoodriving.100kcoins",
	"com.daldalor.schoolbuszoodriving.150kcoins",
	"com.daldalor.schoolbuszoodriving.200kcoins",
	"com.daldalor.schoolbuszoodriving.300kcoins",
	"com.daldalor.schoolbuszoodriving.unlockalllevels",
	"com.daldalor.schoolbuszoodriving.unlockallvehicles"
	};
	public static List<string> prices = new List<string>();
	/// <summary>
	/// Set by the latest successful inventory query; stays null until one arrives.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;

	void Start () {

		// Stores three fixed entries under pricesArrayKey on every start. Real prices come later
		// from the inventory query and are stored per product ID.
		string[] arr = { "1", "2", "3" };


		PlayerPrefsX.SetStringArray(pricesArrayKey, arr);

		// This is the Google Play public key, which you can find in the Android Developer portal.

		string publicKey = "your public key from the Android developer portal here";
		publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		GoogleIAB.init(publicKey);
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;

		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		// Invoke finds the method by its name string, so renaming initQueryInventory stops the
		// query without any compile error.
		Invoke ("initQueryInventory",5);
	}
	void initQueryInventory()
	{

		GoogleIAB.queryInventory(allSkus);
	}
	private void billingSupportedEvent()
	{
		Debug.Log("Renlatia billingSupportedEvent");

	}
	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("Renlatia billingNotSupportedEvent: " + error);
	}

	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("Renlatia purchased Item=" + purchase.productId);
		// The reward is chosen by comparing against allSkus indices. Coin packs add to TotalCoins;
		// for example, 10,000 held plus the index 2 pack gives 110,000. A product ID not in
		// allSkus is consumed instead, which leads to consumePurchaseSucceededEvent.
		if(purchase.productId ==  allSkus[0])
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		}else if(purchase.productId ==  allSkus[1])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 50000);
		}else if(purchase.productId ==  allSkus[2])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") +100000);
		}else if(purchase.productId ==  allSkus[3])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 150000);
		}else if(purchase.productId ==  allSkus[4])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 200000);
		}else if(purchase.productId ==  allSkus[5])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") +300000);
		}else if(purchase.productId ==  allSkus[6])
		{
			// Sets the unlocked level count to 30 outright rather than adding to it.
			PlayerPrefs.SetInt("UnlockedLevels",30 );
		}else if(purchase.productId ==  allSkus[7])
		{
			// Marks all eight vehicle keys, Bus1 to Bus8, as owned.
			PlayerPrefs.SetInt("Bus1",1);
			PlayerPrefs.SetInt("Bus2",1);
			PlayerPrefs.SetInt("Bus3",1);
			PlayerPrefs.SetInt("Bus4",1);
			PlayerPrefs.SetInt("Bus5",1);
			PlayerPrefs.SetInt("Bus6",1);
			PlayerPrefs.SetInt("Bus7",1);
			PlayerPrefs.SetInt("Bus8",1);
		}else{
			GoogleIAB.consumeProduct(purchase.productId);
		}
	}
	private void purchaseFailedEvent(string error, int response)
	{

		
		Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
		// Re-querying after a failure lets an already-owned product be found and consumed by
		// queryInventorySucceededEvent.
		GoogleIAB.queryInventory(allSkus);
	}
	private void queryInventoryFailedEvent(string error)
	{

	}

	private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{

		storeProducts = skus;
		// Each owned purchase is consumed here, and its reward is granted in
		// consumePurchaseSucceededEvent once the consume succeeds.
		foreach (var item in purchases)
		{
			Debug.Log("Renlatia found owned Item Warning..###" + item.productId);
			GoogleIAB.consumeProduct(item.productId);
			// this is where you can restore their state.
			// do not hand it out like this or players with refunded/canceled items could use this to get free stuff
		}
		foreach (var item in skus)
		{
			// Each SKU's price string is saved with its product ID as the key, so it can be read
			// back with PlayerPrefs.GetString(productId).
			PlayerPrefs.SetString(item.productId,item.price);
			Debug.Log("-- Found items prices "+PlayerPrefs.GetString(item.productId) + " "+item.productId);
		}

	}

	private void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		// Uses the same SKU-to-reward mapping as purchaseSucceededEvent, applied when a consume
		// finishes.
		if(purchase.productId ==  allSkus[0])
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		}else if(purchase.productId ==  allSkus[1])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 50000);
		}else if(purchase.productId ==  allSkus[2])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") +100000);
		}else if(purchase.productId ==  allSkus[3])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 150000);
		}else if(purchase.productId ==  allSkus[4])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + 200000);
		}else if(purchase.productId ==  allSkus[5])
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") +300000);
		}else if(purchase.productId ==  allSkus[6])
		{
			PlayerPrefs.SetInt("UnlockedLevels",30 );
		}else if(purchase.productId ==  allSkus[7])
		{
			PlayerPrefs.SetInt("Bus1",1);
			PlayerPrefs.SetInt("Bus2",1);
			PlayerPrefs.SetInt("Bus3",1);
			PlayerPrefs.SetInt("Bus4",1);
			PlayerPrefs.SetInt("Bus5",1);
			PlayerPrefs.SetInt("Bus6",1);
			PlayerPrefs.SetInt("Bus7",1);
			PlayerPrefs.SetInt("Bus8",1);
		}else{
			GoogleIAB.consumeProduct(purchase.productId);
		}
		if (Application.loadedLevelName == "InGame") {
		} else if (Application.loadedLevelName == "LevelSelection") {
		}

	}



	private void consumePurchaseFailedEvent(string error)
	{
		// Only logs the error, so the product stays owned and a later inventory query would try to
		// consume it again.
		Debug.Log("consumePurchaseFailedEvent: " + error);

	}



}
