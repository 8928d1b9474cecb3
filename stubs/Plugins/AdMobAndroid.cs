// Stand-in for the Prime31 AdMob Android plug-in (AdMobAndroid and AdMobAndroidManager): a
// requested interstitial is "loaded" at once, and displaying it puts it on the device's screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdMobAndroid
{
    private static string loadedAdUnitId;
    private static readonly List<string> testDevices = new List<string>();

    public static void setTestDevices(string[] testDeviceIds)
    {
        testDevices.Clear();
        if (testDeviceIds != null)
        {
            testDevices.AddRange(testDeviceIds);
        }
        Debug.Log("AdMobAndroid -> " + testDevices.Count + " test devices set");
    }

    public static void requestInterstital(string adUnitId)
    {
        loadedAdUnitId = adUnitId;
        Debug.Log("AdMobAndroid -> interstitial loaded for " + adUnitId);
        AdMobAndroidManager.RaiseInterstitialReceivedAd();
    }

    public static void displayInterstital()
    {
        if (loadedAdUnitId == null)
        {
            Debug.Log("AdMobAndroid -> displayInterstital: no interstitial loaded");
            return;
        }

        string adUnitId = loadedAdUnitId;
        loadedAdUnitId = null;
        // Presenting and dismissing are raised back to back within this call, whereas on a device
        // the dismissing event waits until the user closes the ad.
        AdMobAndroidManager.RaiseInterstitialPresentingScreen();
        Engine.Show("interstitial ad (" + adUnitId + ")");
        AdMobAndroidManager.RaiseInterstitialDismissingScreen();
    }

    internal static void Reset()
    {
        loadedAdUnitId = null;
        testDevices.Clear();
    }
}

public static class AdMobAndroidManager
{
    public static event Action interstitialDismissingScreenEvent;
    // Never raised here (nothing in this stand-in fails that way); src only subscribes.
#pragma warning disable 0414
    public static event Action<string> interstitialFailedToReceiveAdEvent;
    public static event Action interstitialLeavingApplicationEvent;
#pragma warning restore 0414
    public static event Action interstitialPresentingScreenEvent;
    public static event Action interstitialReceivedAdEvent;

    internal static void RaiseInterstitialReceivedAd()
    {
        if (interstitialReceivedAdEvent != null)
        {
            interstitialReceivedAdEvent();
        }
    }

    internal static void RaiseInterstitialPresentingScreen()
    {
        if (interstitialPresentingScreenEvent != null)
        {
            interstitialPresentingScreenEvent();
        }
    }

    internal static void RaiseInterstitialDismissingScreen()
    {
        if (interstitialDismissingScreenEvent != null)
        {
            interstitialDismissingScreenEvent();
        }
    }

    internal static void Reset()
    {
        interstitialDismissingScreenEvent = null;
        interstitialFailedToReceiveAdEvent = null;
        interstitialLeavingApplicationEvent = null;
        interstitialPresentingScreenEvent = null;
        interstitialReceivedAdEvent = null;
    }
}
