// Stand-in for the Android billing plug-in, not the plug-in: it answers unpaid. Every purchase fails. The
// store holds no product, owned or for sale, unless a test's own call puts one in GoogleIAB.owned or
// GoogleIAB.forSale.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
	public static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
	public static readonly List<GoogleSkuInfo> forSale = new List<GoogleSkuInfo>();

	public static void init(string publicKey) => Debug.Log("GoogleIAB.init");

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB.purchaseProduct " + sku + ": not paid");
		GoogleIABManager.purchaseFailedEvent?.Invoke("not paid", 1);
	}

	/// <summary>Answers with the asked products that the store holds as owned and as for sale.</summary>
	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB.queryInventory");
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(owned.Where(p => skus.Contains(p.productId)).ToList(),
			forSale.Where(s => skus.Contains(s.productId)).ToList());
	}

	public static void consumeProduct(string sku)
	{
		var purchase = owned.FirstOrDefault(p => p.productId == sku);
		Debug.Log("GoogleIAB.consumeProduct " + sku + (purchase == null ? ": not owned" : ""));
		if (purchase == null)
		{
			GoogleIABManager.consumePurchaseFailedEvent?.Invoke("not owned: " + sku);
			return;
		}
		owned.Remove(purchase);
		GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(purchase);
	}

	internal static void Reset()
	{
		owned.Clear();
		forSale.Clear();
		GoogleIABManager.billingSupportedEvent = null;
		GoogleIABManager.billingNotSupportedEvent = null;
		GoogleIABManager.purchaseSucceededEvent = null;
		GoogleIABManager.purchaseFailedEvent = null;
		GoogleIABManager.queryInventorySucceededEvent = null;
		GoogleIABManager.queryInventoryFailedEvent = null;
		GoogleIABManager.consumePurchaseSucceededEvent = null;
		GoogleIABManager.consumePurchaseFailedEvent = null;
	}
}
