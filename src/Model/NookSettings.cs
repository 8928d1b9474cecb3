/*
 * Settings for NookSettings. Purchases are typed WindowsStore, and sharing on both services is on
 * with empty keys. Microsoft banner and interstitial ads are on with empty ids. Rating and the
 * external leaderboard are off, and no achievement or leaderboard lists are created.
 */
using System;

namespace Model {
	public class NookSettings :  Settings {
		public NookSettings() {
			// Multi-Platform Specific
			ProductionVersion = String.Empty;
			DevelopmentVersion = String.Empty;
			// Purchases
			IsInAppPurchaseCapable = true;
			InAppPurchaseType = InAppPurchaseType.WindowsStore;
			InAppPurchaseKey = String.Empty;
			// Sharing
			IsSharingCapable = true;
			IsTwitterSharingCapable = true;
			TwitterAppKey = String.Empty;
			TwitterAppPass = String.Empty;
			IsFacebookSharingCapable = true;
			FacebookAppKey = String.Empty;
			FacebookAppPass = String.Empty;
			// Rates
			IsRateAppCapable = false;
			RateAppType = RateAppType.None;
			// Advertising
			IsAdvertisingCapable = true;
			AdvertisingType = AdvertisingType.Microsoft;
			AdvertisingKey = String.Empty;
			IsAdvertisingTestMode = false;
			IsBannerAdsCapable = true;
			BannerAdUnitId = String.Empty;
			IsInterstitialAdsCapable = true;
			InterstitialAdUnitId = String.Empty;
			IsExternalLeaderBoardCapable = false;
			ExternalLeaderboardType = ExternalLeaderboardType.None;
			// Push Notifications
			IsPushNotifications = false;
			// Of all the settings classes shown, only this one clears the game prefs at start.
			IsClearGamePrefsAtStart = true;
			// Played Game Requirements
			IsPlayedRequiresEntireLevelPlayed = true;
		}
	}
}
