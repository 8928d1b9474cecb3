using System;

namespace Model {
	/// <summary>
	/// Settings for the WindowsMetroSettings build. Every capability flag is off, while the type
	/// fields still name WindowsStore and Microsoft. The sharing key and secret strings are filled
	/// even though sharing is disabled. The achievement and leaderboard lists are left null.
	/// </summary>
	public class WindowsMetroSettings :  Settings {
		public WindowsMetroSettings() {
			// Multi-Platform Specific
			ProductionVersion = String.Empty;
			DevelopmentVersion = String.Empty;
			// Purchases
			IsInAppPurchaseCapable = false;
			InAppPurchaseType = InAppPurchaseType.WindowsStore;
			InAppPurchaseKey = String.Empty;
			// Sharing
			IsSharingCapable = false;
			IsTwitterSharingCapable = false;
			// The credentials are assigned even though both sharing flags are false.
			TwitterAppKey = "YOUR_TWITTER_CONSUMER_KEY";
			TwitterAppPass = "YOUR_TWITTER_CONSUMER_SECRET";
			IsFacebookSharingCapable = false;
			FacebookAppKey = "YOUR_FACEBOOK_APP_ID";
			FacebookAppPass = "YOUR_FACEBOOK_APP_SECRET";
			// Rates
			IsRateAppCapable = false;
			RateAppType = RateAppType.None;
			// Advertising
			IsAdvertisingCapable = false;
			AdvertisingType = AdvertisingType.Microsoft;
			AdvertisingKey = String.Empty;
			IsAdvertisingTestMode = false;
			IsBannerAdsCapable = false;
			BannerAdUnitId = String.Empty;
			IsInterstitialAdsCapable = false;
			InterstitialAdUnitId = String.Empty;
			IsExternalLeaderBoardCapable = false;
			ExternalLeaderboardType = ExternalLeaderboardType.None;
			// Push Notifications
			IsPushNotifications = false;
            // A level counts as played only when the whole level is played.
            IsClearGamePrefsAtStart = false;
			// Played Game Requirements
			IsPlayedRequiresEntireLevelPlayed = true;
		}
	}
}
