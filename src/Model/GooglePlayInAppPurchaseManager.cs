/*
 * Sells and restores the ad-removal product through the GoogleIAB plugin. Setting IsActive
 * subscribes or unsubscribes six GoogleIABManager callbacks, and the constructor does this before
 * initialising billing with the given key. The billing callbacks decide whether Purchase does
 * anything. Purchase callbacks set the inherited, PlayerPrefs-backed IsPurchased, and inventory
 * callbacks set IsRestoreSuccessful.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Model
{
	public class GooglePlayInAppPurchaseManager : InAppPurchaseManager {

        public GooglePlayInAppPurchaseManager(string key)
        {
            // Handlers are attached before init so the billing-supported answer is heard.
            IsActive = true;
            GoogleIAB.init(key);
        }

		public bool IsRestoreSuccessful { get; set; }
		
		public bool IsBillingSupported { get; set; }

		/// <summary>
		/// Each assignment of true adds the handlers again, so setting it true twice makes each
		/// callback run twice; false removes one subscription of each.
		/// </summary>
		public override bool IsActive
		{
			get
			{
				return _IsActive;
			}
			set
			{
				_IsActive = value;
				if (_IsActive)
				{
					GoogleIABManager.billingSupportedEvent += BillingSupported;
					GoogleIABManager.billingNotSupportedEvent += BillingNotSupported;
					GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceededEvent;
					GoogleIABManager.queryInventoryFailedEvent += QueryInventoryFailedEvent;
					GoogleIABManager.purchaseSucceededEvent += PurchaseSucceeded;
					GoogleIABManager.purchaseFailedEvent += PurchaseFailedEvent;
				} else {
					GoogleIABManager.billingSupportedEvent -= BillingSupported;
					GoogleIABManager.billingNotSupportedEvent -= BillingNotSupported;
					GoogleIABManager.queryInventorySucceededEvent -= QueryInventorySucceededEvent;
					GoogleIABManager.queryInventoryFailedEvent -= QueryInventoryFailedEvent;
					GoogleIABManager.purchaseSucceededEvent -= PurchaseSucceeded;
					GoogleIABManager.purchaseFailedEvent -= PurchaseFailedEvent;
				}
			}
		}

		#region Event Handler Methods
        private void BillingNotSupported(string error)
		{
			IsBillingSupported = false;
			Debug.Log("GooglePlayInAppPurchaseManager -> Billing Not Supported: " + error);
		}

		private void BillingSupported()
		{
			IsBillingSupported = true;
			Debug.Log("GooglePlayInAppPurchaseManager -> Billing Supported");
		}
		
		void PurchaseSucceeded (GooglePurchase purchase)
		{
			Debug.Log("IAP Manager -> Purchase Successful: " + purchase);
			// Goes through the base setter, which also stores 1 under the IsPurchased PlayerPrefs
			// key.
			IsPurchased = true;
		}

		private void PurchaseFailedEvent(string error, int response)
		{
			Debug.Log("IAP Manager -> Purchase Failed: " + error + "; Response: " + response);
			// This stores 0 under the same key, so a failed purchase clears a stored purchase.
			IsPurchased = false;
		}
		
		void QueryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
		{
			Debug.Log(string.Format("GooglePlayInAppPurchaseManager -> queryInventorySucceededEvent. total purchases: {0}, total skus: {1}",
			                        purchases.Count, skus.Count));
			
			// Only marks the restore as successful; IsPurchased is not changed here.
			if (purchases.Count > 0)
			{
				Debug.Log ("IAP Manager -> Restore Successful");
				IsRestoreSuccessful = true;
			}
		}
		
		private void QueryInventoryFailedEvent(string error)
		{
			Debug.Log("GooglePlayInAppPurchaseManager -> queryInventoryFailedEvent: " + error);
			IsRestoreSuccessful = false;
		}
		#endregion

        public override void Purchase()
		{
			// Purchase does nothing until billingSupportedEvent has fired, with no callback or log
			// when it returns early.
			if(!IsBillingSupported)
				return;
			
			Debug.Log("GooglePlayInAppPurchaseManager -> Attempting to Purchase");
			GoogleIAB.purchaseProduct(SKUType.RemoveAds);
		}
        
		public override void RestorePurchase()
		{
			Debug.Log("GooglePlayInAppPurchaseManager -> Attempting to restore");	
			// Skips the inventory query when a purchase is already recorded.
			if (IsPurchased) return;			
			string[] skus = new string[] {SKUType.RemoveAds};
			GoogleIAB.queryInventory(skus);			
		}
	}
}
