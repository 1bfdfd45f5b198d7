/*
 * Shows localized store prices and forwards purchase requests to a billing helper. When the
 * component starts, it initializes that helper. Then it runs four passes, two seconds apart, and
 * each pass reads the product details for eight fixed product ids from the Android purchase
 * client's inventory and writes each localized price into the matching PriceText slot.
 * PurchaseItem passes a store id straight to the helper. PriceText needs at least eight entries,
 * since slots 0 through 7 are written on every pass.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class InAppsController : MonoBehaviour {
	public Text[] PriceText;
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so the waits below pause only this method,
	/// not the frame.
	/// </summary>
	private IEnumerator Start(){

		// Initialization comes first because every price read below goes through the purchase
		// client's inventory.
		GameBillingManagerExample.init ();
		// The two-second delay gives the inventory time to fill before the first read; the whole
		// sequence ends about eight seconds after start.
		yield return new WaitForSeconds (2f);
		// The index-to-id mapping is fixed: 0 is holidaypack1, 1 is diamondpack1, and 2 to 7 are
		// diamond1 to diamond6; the empty-string prefix turns the price into text.
		PriceText[0].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("holidaypack1").LocalizedPrice;
		PriceText[1].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamondpack1").LocalizedPrice;
		PriceText[2].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond1").LocalizedPrice;
		PriceText[3].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond2").LocalizedPrice;
		PriceText[4].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond3").LocalizedPrice;
		PriceText[5].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond4").LocalizedPrice;
		PriceText[6].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond5").LocalizedPrice;
		PriceText[7].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond6").LocalizedPrice;

		// The same eight reads run again, so a price that was not yet available on the previous
		// pass is shown once it arrives.
		yield return new WaitForSeconds (2f);
		PriceText[0].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("holidaypack1").LocalizedPrice;
		PriceText[1].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamondpack1").LocalizedPrice;
		PriceText[2].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond1").LocalizedPrice;
		PriceText[3].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond2").LocalizedPrice;
		PriceText[4].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond3").LocalizedPrice;
		PriceText[5].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond4").LocalizedPrice;
		PriceText[6].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond5").LocalizedPrice;
		PriceText[7].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond6").LocalizedPrice;

		yield return new WaitForSeconds (2f);
		PriceText[0].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("holidaypack1").LocalizedPrice;
		PriceText[1].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamondpack1").LocalizedPrice;
		PriceText[2].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond1").LocalizedPrice;
		PriceText[3].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond2").LocalizedPrice;
		PriceText[4].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond3").LocalizedPrice;
		PriceText[5].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond4").LocalizedPrice;
		PriceText[6].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond5").LocalizedPrice;
		PriceText[7].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond6").LocalizedPrice;

		// This is the last pass; after it this component no longer refreshes the texts.
		yield return new WaitForSeconds (2f);
		PriceText[0].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("holidaypack1").LocalizedPrice;
		PriceText[1].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamondpack1").LocalizedPrice;
		PriceText[2].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond1").LocalizedPrice;
		PriceText[3].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond2").LocalizedPrice;
		PriceText[4].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond3").LocalizedPrice;
		PriceText[5].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond4").LocalizedPrice;
		PriceText[6].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond5").LocalizedPrice;
		PriceText[7].text = "" + AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails ("diamond6").LocalizedPrice;
	}

	/// <summary>
	/// The id is handed on unchanged; nothing here checks it against the eight ids above.
	/// </summary>
	public void PurchaseItem(string StoreId){
		GameBillingManagerExample.purchase (StoreId);
	}

}
