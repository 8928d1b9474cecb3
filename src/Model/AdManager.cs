/*
 * Tracks one interstitial ad through the states NotRequested, Requested, AdReady and
 * RequestFailed, and decides when a ready ad is actually shown. Subclasses provide IsActive and
 * the platform request and display calls, and they call InterstitialAdIsReadyToDisplay or
 * InterstitialAdLoadingFailed when the platform reports back. DisplayInterstitial shows a ready ad
 * only once the skip counter passes NumberOfAdsToSkip. It then returns to NotRequested, so a later
 * display call starts a fresh request. Init sets the counters and limits that these checks use.
 */
using UnityEngine;
using Unity3d.Wiki.Patterns;

namespace Model
{
    public abstract class AdManager
    {
        /// <summary>
        /// This is the backing field for the IsActive property that subclasses implement.
        /// </summary>
        protected bool _IsActive;
        public string InterstitialAdUnitId { get; set; }
        public int CurrentAdDisplayAttempt { get; set; }
        public int NumberOfAdsToSkip { get; set; }
        public abstract bool IsActive{ get; set; }

        public void ResetCurrentAdDisplayAttempt()
        {
            CurrentAdDisplayAttempt = 0;
        }

        /// <summary>
        /// For example, with NumberOfAdsToSkip at 2 the counter must reach 3 before an ad is shown.
        /// </summary>
        public bool IsDoneSkipping
        {
            get { return CurrentAdDisplayAttempt > NumberOfAdsToSkip; }
        }

        public void IncreaseAdDisplayAttemptCount()
        {
            CurrentAdDisplayAttempt++;
        }

        public int InterstitialLoadAttempts { get; set; }
        public int MaximumInterstitialLoadAttempts { get; set; }


        public bool IsInterstitialAdReady
        {
            get
            {
                // Only AdReady counts as ready. Every other state, including NotRequested, returns
                // false.
                if (InterstitialAdState == InterstitialAdState.Requested) return false;
                else if (InterstitialAdState == InterstitialAdState.AdReady) return true;
                else if (InterstitialAdState == InterstitialAdState.RequestFailed) return false;
                else return false;
            }
        }

        public InterstitialAdState InterstitialAdState { get; set; }

        public void Init(string bannerAdUnitId, string interstitialAdUnitId, bool isActive)
        {
            InterstitialAdState = InterstitialAdState.NotRequested;
            InterstitialLoadAttempts = 0;
            // Because the counter starts at 2 with a skip count of 2, the first ready ad shows on
            // its first display call, as 3 > 2. After that the counter resets to 0, so the next
            // two display calls with a ready ad are skipped and the third one shows.
            CurrentAdDisplayAttempt = 2;
            NumberOfAdsToSkip = 2;
            MaximumInterstitialLoadAttempts = 3;
            InterstitialAdUnitId = interstitialAdUnitId;
           
            // IsActive is set last, so the state and counters are initialized before a subclass
            // setter attaches platform callbacks.
            IsActive = isActive;
           
        }

        public abstract void SetTestDevices(string[] testDevices);

        /// <summary>
        /// Nothing in this class except Init resets InterstitialLoadAttempts. The retry limit
        /// therefore counts every request since Init.
        /// </summary>
        public virtual void RequestInterstitial()
        {
            Debug.Log("AdManager -> Request Interstitial Ad -> AdUnitId: " + InterstitialAdUnitId);
            if (!IsActive)
            {
                Debug.Log("AdManager -> Request Interstitial Ad  -> Ad Manager NOT Active");
				return;
			}

            if (InterstitialAdState == InterstitialAdState.Requested)
            {
                Debug.Log("AdManager -> Request Interstitial Ad -> Already Requested");
                return;
            }
            if (InterstitialAdState == InterstitialAdState.AdReady)
            {
                Debug.Log("AdManager -> Request Interstitial Ad -> Already Is Ready for display");
                return;
            }
            Debug.Log("AdManager -> Request Interstitial Ad -> Requested");
            // The state is set before the platform call, so a repeated request made meanwhile sees
            // Requested and returns.
            InterstitialAdState = InterstitialAdState.Requested;
            InterstitialLoadAttempts++;
            DoActualInsterstitialRequest();
        }

        protected abstract void DoActualInsterstitialRequest();

        public virtual void DisplayInterstitial()
        {
            Debug.Log("AdManager -> Display Interstitial");
            if (!IsActive)
            {
                Debug.Log("AdManager -> Display Interstitial -> Ad Manager NOT Active");
				return;
			}
          

            // With no ad requested, this call only starts the request. The ad can appear on a
            // later display call.
            if (InterstitialAdState == InterstitialAdState.NotRequested)
            {
                Debug.Log("AdManager -> Display Interstitial -> Ad Not Request Yet, doing so now");
                RequestInterstitial();
                return;
            }
            if (InterstitialAdState == InterstitialAdState.Requested)
            {
                Debug.Log("AdManager -> Display Interstitial -> Ad still being requested");
                return;
            }
            if (InterstitialAdState == InterstitialAdState.RequestFailed)
            {
                Debug.Log("AdManager -> Display Interstitial -> Attempt to Load Failed");
                return;
            }

            if (InterstitialAdState == InterstitialAdState.AdReady)
            {
                // The counter advances only when an ad is ready. Skipped calls leave the state at
                // AdReady, so the loaded ad is kept for the next call.
                IncreaseAdDisplayAttemptCount();

                if (!IsDoneSkipping)
                {
                    Debug.Log("AdManager -> Display Interstitial -> Ad is currently skipped");
                    return;
                }
                else
                {
                    Debug.Log("AdManager -> Display Interstitial -> Attempting to Display Ad #" + CurrentAdDisplayAttempt);
                    ResetCurrentAdDisplayAttempt();
                    Singleton<App>.Instance.GameState.LogGameAdShown();
                    DoActualInterstitialDisplay();
                    // The state returns to NotRequested after showing the ad, so the following
                    // display call requests a new one.
                    InterstitialAdState = InterstitialAdState.NotRequested;
                    return;
                }
            }
            Debug.Log("AdManager -> Display Interstitial -> should not get to this");
        }

        protected abstract void DoActualInterstitialDisplay();

        protected void InterstitialAdIsReadyToDisplay()
        {
            Debug.Log("AdManager -> Interstitial Ad is Ready to Display");
            if (!IsActive)
            {
                Debug.Log("AdManager -> Interstitial Ad is Ready to Display -> Ad Manager NOT Active");
                return;
            }
            if (!IsDoneSkipping) { Debug.Log("AdManager -> Interstitial Ad is Ready -> Ad currently skip"); }
            // Readiness is recorded even while ads are being skipped; the skip check above only
            // logs.
            InterstitialAdState = InterstitialAdState.AdReady;
        }

        protected void InterstitialAdLoadingFailed(string error)
        {
            Debug.Log("AdManager -> Interstitial Ad Failed to Load -> " + error);
            if (!IsActive)
            {
                Debug.Log("AdManager -> Interstitial Ad Failed to load -> Ad Manager NOT Active");
                return;
            }
            InterstitialAdState = InterstitialAdState.RequestFailed;
            // With a maximum of 3, failures after requests 1, 2 and 3 each retry. After the fourth
            // request fails, 4 <= 3 is false and the state stays RequestFailed.
            // RequestInterstitial does not block that state, so a later call still requests again.
            if (InterstitialLoadAttempts <= MaximumInterstitialLoadAttempts)
            {
                Debug.Log("AdManager -> Attempting to Load Interestitial Again -> Attempt #" + InterstitialLoadAttempts);
                RequestInterstitial();
            }
        }
    }
}
