/*
 * Base class for purchase managers that keeps a purchased flag cached in memory and stored as 1 or
 * 0 under the PlayerPrefs key "IsPurchased". Subclasses supply purchase, restore and activation.
 */
using UnityEngine;

using System;

namespace Model
{
    public abstract class InAppPurchaseManager
    {
		private bool? _IsPurchased;
		protected bool _IsActive;

        public bool IsPurchased
        {
            get
            {                
                // Loaded once: a missing key counts as not purchased and is written as 0 by the
                // setter, and any stored value other than 1 reads as false.
                if (!_IsPurchased.HasValue)
                {
                    var key = "IsPurchased";
                    if (!PlayerPrefs.HasKey(key))
                    {
                        IsPurchased = false;
                    }
                    else
                    {
                        IsPurchased = PlayerPrefs.GetInt(key) == 1;
                    }
                }
                return _IsPurchased.Value;
            }
            set
            {
                var key = "IsPurchased";                
                // Writes only on the first assignment or when the value changes, so repeated
                // identical sets leave PlayerPrefs alone.
                if (!_IsPurchased.HasValue)
                {
                    _IsPurchased = value;                    
                    PlayerPrefs.SetInt(key, Convert.ToInt32(value));
                }
                else if (_IsPurchased != null && _IsPurchased.Value != value)
                {
                    _IsPurchased = value;                    
                    PlayerPrefs.SetInt(key, Convert.ToInt32(value));
                }
            }
        }

		public abstract void Purchase();

		public abstract void RestorePurchase();

		public abstract bool IsActive { get; set; }
	}
}
