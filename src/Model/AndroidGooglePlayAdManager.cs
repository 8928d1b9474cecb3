/*
 * Connects AdManager to the AdMob Android plugin. Setting IsActive to true subscribes the base
 * class's ready and failure callbacks, plus three logging handlers, to the plugin's static events;
 * setting it to false removes them. The request, display and test-device hooks pass straight
 * through to AdMobAndroid static calls.
 */
using System;
using UnityEngine;

namespace Model
{
    public class AndroidGooglePlayAdManager : AdManager
    {
        public override bool IsActive
        {
            get { return _IsActive; }
            set
            {
                _IsActive = value;
                if (_IsActive)
                {
                    AdMobAndroidManager.interstitialDismissingScreenEvent += new Action(this.InterstitialDismissingScreen);
                    // A failure routes into the base retry logic, and a received ad sets AdReady
                    // in the base class.
                    AdMobAndroidManager.interstitialFailedToReceiveAdEvent += new Action<string>(this.InterstitialAdLoadingFailed);
                    AdMobAndroidManager.interstitialLeavingApplicationEvent += new Action(this.InterstitialLeavingApplication);
                    AdMobAndroidManager.interstitialPresentingScreenEvent += new Action(this.InterstitialPresentingScreen);
                    AdMobAndroidManager.interstitialReceivedAdEvent += new Action(this.InterstitialAdIsReadyToDisplay);
                }
                else
                {
                    // Removing a newly created delegate still detaches the earlier one, because
                    // delegate equality compares the target and the method.
                    AdMobAndroidManager.interstitialDismissingScreenEvent -= new Action(this.InterstitialDismissingScreen);
                    AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= new Action<string>(this.InterstitialAdLoadingFailed);
                    AdMobAndroidManager.interstitialLeavingApplicationEvent -= new Action(this.InterstitialLeavingApplication);
                    AdMobAndroidManager.interstitialPresentingScreenEvent -= new Action(this.InterstitialPresentingScreen);
                    AdMobAndroidManager.interstitialReceivedAdEvent -= new Action(this.InterstitialAdIsReadyToDisplay);
                }
            }
        }

        /// <summary>
        /// These three handlers only log. The ad state was already reset to NotRequested by the
        /// base display call.
        /// </summary>
        void InterstitialDismissingScreen()
        {
            Debug.Log("Ad Manager -> Interstital Ad -> Dismiss Ad");
        }

        void InterstitialLeavingApplication()
        {
            Debug.Log("Ad Manager -> Interstital Ad -> Leaving Application");
        }

        void InterstitialPresentingScreen()
        {
            Debug.Log("A0d Manager -> Interstital Ad -> Show on screen now");
        }

        public override void SetTestDevices(string[] testDevices)
        {
            AdMobAndroid.setTestDevices(testDevices);
        }

        protected override void DoActualInsterstitialRequest()
        {
            // The unit id is the one stored by Init.
            AdMobAndroid.requestInterstital(InterstitialAdUnitId);
        }

        protected override void DoActualInterstitialDisplay()
        {
            AdMobAndroid.displayInterstital();
        }
    }
}
