using UnityEngine;
using Model;

public class Capabilities : MonoBehaviour {

	#if !UNITY_WEBPLAYER && !UNITY_WEBGL
	public string AppId;
	#endif
	
	public string ProductionVersion;
	public string DevelopmentVersion;
	
	public bool IsInAppPurchaseCapable;
	public InAppPurchaseType InAppPurchaseType;
	public string InAppPurchaseKey;
	
	#if !UNITY_WEBPLAYER && !UNITY_WEBGL
	public bool IsSharingCapable;
	public bool IsTwitterSharingCapable;
	public string TwitterAppKey;
	public string TwitterAppPass;
	public bool IsFacebookSharingCapable;
	public string FacebookAppKey;
	public string FacebookAppPass;
	#endif
	
	public bool IsRateAppCapable;
	public RateAppType RateAppType;
	
	#if !UNITY_WEBPLAYER && !UNITY_WEBGL
	public bool IsAdvertisingCapable;
	public AdvertisingType AdvertisingType;
	public string AdvertisingKey;
	public bool IsBannerAdsCapable;
	public string BannerAdUnitId;
	public BannerAdSize BannerAdSize;
	public bool IsInterstitialAdsCapable;
	public string InterstitialAdUnitId;
	#endif
	
	public bool IsExternalLeaderBoardCapable;
	public ExternalLeaderboardType ExternalLeaderboardType;

	#if !UNITY_WEBPLAYER && !UNITY_WEBGL
	public bool IsPushNotifications;

	public bool IsAdMobTestMode;
	public string AdMobTestDeviceId;
	#endif
	
	public bool IsUserRequiredToPlayGamesToUnlockSplitScreen;
	
	public bool IsClearGamePrefsAtStart;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
