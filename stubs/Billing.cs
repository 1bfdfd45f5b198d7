// Stand-in for the Android in-app billing plug-in: no store is connected, so no price is known and a purchase credits nothing.
using UnityEngine;

public class AndroidInAppPurchaseManager
{
	public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();
	public AndroidInventory Inventory = new AndroidInventory();
}

public class AndroidInventory
{
	public GoogleProductTemplate GetProductDetails(string productId) { return new GoogleProductTemplate(); }
}

public class GoogleProductTemplate
{
	public string LocalizedPrice;
}

public static class GameBillingManagerExample
{
	public static void init() { Debug.Log("Billing: no store connected"); }
	public static void purchase(string productId) { Debug.Log("Billing: purchase of " + productId + " not paid, nothing credited"); }
}
