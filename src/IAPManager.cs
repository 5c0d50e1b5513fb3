/*
 * Handles the single in-app product that removes ads. Billing is initialised on wake. When the
 * plugin reports billing support, the owned inventory is queried: a purchased record unlocks
 * ad-free mode, while a cancelled or refunded one locks it again, and both paths save the flag and
 * raise an event. A menu request starts a purchase only after support is confirmed, and a
 * successful purchase unlocks directly.
 */
using UnityEngine;
using System.Collections.Generic;


public class IAPManager : MonoBehaviour {
	
	/// <summary>
	/// _canCheckQuerry blocks a second inventory query while one is pending; Restore clears it and
	/// either query callback sets it again.
	/// </summary>
	bool _billingSupported, _canCheckQuerry = true;
	public static event System.Action OnPurchaseAdFreeMode, OnFailDoubleCheck;
	
	void Awake () {
		string _base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init( _base64EncodedPublicKey );
	}
	
	
	void OnEnable(){
		GuiManagerMainMenu.OnCallRemoveAd += RemoveAd;
		
		GoogleIABManager.billingSupportedEvent += BillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += BillingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += QueryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent += PurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += PurchaseFailedEvent;
	}
	void OnDisable(){
		GuiManagerMainMenu.OnCallRemoveAd -= RemoveAd;
		
		
		GoogleIABManager.billingSupportedEvent -= BillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= BillingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= QueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= QueryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= PurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= PurchaseFailedEvent;
	}
	
	
	void Start(){
		// Re-announces a saved unlock at start, without waiting for billing to answer.
		if(SaveData.GetBool("HasUnlockedADFreeMode", false))
			if(OnPurchaseAdFreeMode != null) OnPurchaseAdFreeMode.Invoke();
	}
	
	
	
	void RemoveAd(){
		if(!_billingSupported)
			return;
		
		string _SKU_ID = "swordofxolan_remove_ad";
		GoogleIAB.purchaseProduct( _SKU_ID);
	}
	
	
	void BillingSupportedEvent(){ 
		_billingSupported = true;
		Restore();
	} 
	
	void BillingNotSupportedEvent( string error ){ 
		_billingSupported = false; 
	}
	
	void QueryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		
		// 999 marks not found, and since neither loop breaks, the last match wins. Both the
		// purchase record and the product's sku info must be present before the state is acted on,
		// and any other purchase state leaves the saved flag unchanged.
		int _index = 999, index = 999;
		
		for(int i=0; i<purchases.Count; i++) {
			if( purchases[i].packageName == "com.Galnedor.SwordOfXolan" && purchases[i].productId == "swordofxolan_remove_ad")
				_index = i;
		}
		
		for(int i=0; i<skus.Count; i++) {
			if( skus[i].productId == "swordofxolan_remove_ad")
				index = i;
		}
		
		if(_index != 999 && index != 999) {
			if( purchases[_index].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
				UnlockAdFreeMode();
			else if( purchases[_index].purchaseState == GooglePurchase.GooglePurchaseState.Canceled || purchases[_index].purchaseState == GooglePurchase.GooglePurchaseState.Refunded)
				LockAdFreeMode();
		}
		
		_canCheckQuerry = true;
	}
	
	void QueryInventoryFailedEvent( string error ){ 
		_canCheckQuerry = true;
	}
	
	
	void PurchaseSucceededEvent( GooglePurchase purchase ){
		UnlockAdFreeMode();
	}
	
	void PurchaseFailedEvent( string error, int response ){ }
	
	
	void Restore(){
		if(!_canCheckQuerry)
			return;
		
		_canCheckQuerry = false;
		
		string[] _SKU_ID = new string[] { "swordofxolan_remove_ad" };
		GoogleIAB.queryInventory( _SKU_ID );
	}
	
	void UnlockAdFreeMode(){
		SaveData.SetBool("HasUnlockedADFreeMode", true, false);
		
		if(OnPurchaseAdFreeMode != null)
			OnPurchaseAdFreeMode.Invoke();
	}
	void LockAdFreeMode(){
		SaveData.SetBool("HasUnlockedADFreeMode", false, false);
		
		if(OnFailDoubleCheck != null)
			OnFailDoubleCheck.Invoke();
	}
}
