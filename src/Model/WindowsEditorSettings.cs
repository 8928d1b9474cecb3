/*
 * Settings used in the editor on Windows. Purchases are on with the WindowsStore type, and sharing
 * on both services is on with empty keys. Ads stay off even though the type is Microsoft. Rating
 * and the external leaderboard are off, and the achievement and leaderboard lists are left null.
 */
using System;

namespace Model {
	public class WindowsEditorSettings :  Settings {
		public WindowsEditorSettings() {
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
			IsAdvertisingCapable = false;
			// The ad type is recorded while IsAdvertisingCapable stays false.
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
            IsClearGamePrefsAtStart = false;
			// Played Game Requirements
			IsPlayedRequiresEntireLevelPlayed = true;
		}
	}
}
