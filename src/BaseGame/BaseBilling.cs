/*
 * Wraps a unified in-app purchase manager. StartGame subscribes both result handlers before
 * calling Init, so the listeners are in place before the connection result arrives. Purchases go
 * through Purchase with a product id. Restore calls the iOS manager directly. The purchase handler
 * sets the shared remove-ads flag in BaseGameData.
 */
using EvriVia;
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
public class BaseBilling:BaseIOSFeaturePreview{
	//*properites
	public const string CONSUMABLE_PRODUCT_ID = "com.galrirel.findnumber.removeads";
	public const string NON_CONSUMABLE_PRODUCT_ID = "NonConsumableExample";
		
	
	//*methods
	public void StartGame(){
		
		UM_InAppPurchaseManager.instance.addEventListener ("on_purchase_flow_finished", OnPurchaseFinished);
		UM_InAppPurchaseManager.instance.addEventListener ("on_billing_connect_finished", OnConnectFinished);
		UM_InAppPurchaseManager.instance.Init();
	}
	
	public void BuyConsumableItem (string getItem){
		UM_InAppPurchaseManager.instance.Purchase(getItem);
	}
	
		
	public void Buy () {
		UM_InAppPurchaseManager.instance.Purchase(NON_CONSUMABLE_PRODUCT_ID);
	}
	
	public void RestorePurshases () {
		IOSInAppPurchaseManager.instance.restorePurchases();
	}
	
	/// <summary>
	/// Any successful result sets isRemoveAds, whatever product id it carries; a failure only logs.
	/// </summary>
	private void OnPurchaseFinished (CEvent e) {
		UM_PurchaseResult result =  e.data as UM_PurchaseResult;
		if(result.isSuccess) {
			BaseGameData.isRemoveAds=true;
		
			Debug.Log("Product " + result.product.id + " purchase Success");
		} else {
			Debug.Log("Product " + result.product.id + " purchase Failed");
		}
	}
	
	private void OnConnectFinished (CEvent e) {
		UM_BillingConnectionResult result  = e.data as UM_BillingConnectionResult;
		if(result.isSuccess) {
			Debug.Log("Billing init Success");
		} else {
			Debug.Log("Billing init Failed");
		}
	}

}
}
