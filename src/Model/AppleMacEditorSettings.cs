/*
 * Settings used in the editor on a Mac. Purchases, sharing on both services and a Fake external
 * leaderboard are on, while rating, ads and push notifications are off. No achievement or
 * leaderboard lists are created, so those properties stay null.
 */
using System;

namespace Model {
	public class AppleMacEditorSettings :  Settings {
		public AppleMacEditorSettings() {
			// Multi-Platform Specific
			ProductionVersion = "1.0.Editor";
			DevelopmentVersion = "1.0.Editor";
			// Purchases
			IsInAppPurchaseCapable = true;
			InAppPurchaseType = InAppPurchaseType.WindowsStore;
			InAppPurchaseKey = String.Empty;
			// Sharing
			IsSharingCapable = true;
			IsTwitterSharingCapable = true;
			TwitterAppKey = "YOUR_TWITTER_CONSUMER_KEY";
			TwitterAppPass = "YOUR_TWITTER_CONSUMER_SECRET";
			IsFacebookSharingCapable = true;
			FacebookAppKey = "YOUR_FACEBOOK_APP_ID";
			FacebookAppPass = "YOUR_FACEBOOK_APP_SECRET";
			// Rates
			IsRateAppCapable = false;
			RateAppType = RateAppType.None;
			// Advertising
			IsAdvertisingCapable = false;
			AdvertisingType = AdvertisingType.None;
			AdvertisingKey = String.Empty;
			IsAdvertisingTestMode = false;
			IsBannerAdsCapable = false;
			BannerAdUnitId = String.Empty;
			IsInterstitialAdsCapable = false;
			InterstitialAdUnitId = String.Empty;
			// Leaderboard support is on, backed by the Fake type rather than a platform service.
			IsExternalLeaderBoardCapable = true;
			ExternalLeaderboardType = ExternalLeaderboardType.Fake;
			// Push Notifications
			IsPushNotifications = false;
			IsClearGamePrefsAtStart = false;
			// Played Game Requirements
			IsPlayedRequiresEntireLevelPlayed = false;
		}
	}
}
