/*
 * Purchase manager that talks to no store: Purchase and RestorePurchase both just set IsPurchased
 * on the app's GameState, and the key argument is ignored.
 */
using UnityEngine;
using Unity3d.Wiki.Patterns;

namespace Model
{
	public class DummyInAppPurchaseManager : InAppPurchaseManager
	{
		public DummyInAppPurchaseManager(string key)
		{
			Debug.Log ("DummyInAppPurchaseManager -> Initializing");
		}

		public bool IsRestoreSuccessful { get; set; }

		public bool IsBillingSupported  { get; set; }

		public override bool IsActive
		{
			get
			{
				return _IsActive;
			}
			set
			{
				_IsActive = value;
			}
		}

		public override void Purchase()
		{
			Debug.Log ("DummyInAppPurchaseManager -> Attempting to Purchase");
			// Sets the flag on App's GameState, not the inherited IsPurchased of this manager.
			App.Instance.GameState.IsPurchased = true;
			Debug.Log ("DummyInAppPurchaseManager -> Purchased");
		}
		
		public override void RestorePurchase()
		{
			Debug.Log ("DummyInAppPurchaseManager -> Attempting to Restore");
			App.Instance.GameState.IsPurchased = true;
			Debug.Log ("DummyInAppPurchaseManager -> Purchase Restored");
		}
	}
}
