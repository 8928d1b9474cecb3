/*
 * Settings for the Google Play build. StoreId equals the bundle id, and the production and
 * development versions are identical. Purchases use Google Play with a licence key, and sharing is
 * on for both services. Ads are AdMob interstitials only, and the external leaderboard uses Google
 * Play Game Services. The achievement and leaderboard lists use the same types and display names
 * as the Apple builds, but with service-issued Ids.
 */
using System;
using System.Collections.Generic;

namespace Model {
	public class GooglePlaySettings :  Settings {
		public GooglePlaySettings() {
			BundleId = "com.norvibex.achievebraintraining";
			// StoreId repeats the bundle id.
			StoreId = "com.norvibex.achievebraintraining";
			// Multi-Platform Specific
			ProductionVersion = "1.0.118";
			// Both version strings are the same, so production and development builds report one
			// value.
			DevelopmentVersion = "1.0.118";
			Name = "Achieve - Brain Training";
			// There is no SKU here; it is an empty string, not null.
			Sku = String.Empty;
			// Purchases
			IsInAppPurchaseCapable = true;
			InAppPurchaseType = InAppPurchaseType.GooglePlay;
			// Among the settings classes shown, only this one sets a non-empty InAppPurchaseKey.
			InAppPurchaseKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			// Sharing
            IsSharingCapable = true;
			IsTwitterSharingCapable = true;
			TwitterAppKey = "YOUR_TWITTER_CONSUMER_KEY";
			TwitterAppPass = "YOUR_TWITTER_CONSUMER_SECRET";
			IsFacebookSharingCapable = true;
			FacebookAppKey = "YOUR_FACEBOOK_APP_ID";
			FacebookAppPass = "YOUR_FACEBOOK_APP_SECRET";
			// Rates
			IsRateAppCapable = true;
			RateAppType = RateAppType.None;
			// Advertising
			IsAdvertisingCapable = true;
			AdvertisingType = AdvertisingType.GoogleAdMob;
			AdvertisingKey = "YOUR_ADMOB_PUBLISHER_ID";
			IsAdvertisingTestMode = false;
			AdvertisingTestDeviceIds = new [] { "YOUR_TEST_DEVICE_ID_1", "YOUR_TEST_DEVICE_ID_2" };
			// Banners are off; only interstitials are enabled.
			IsBannerAdsCapable = false;
			BannerAdUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
			IsInterstitialAdsCapable = true;
			InterstitialAdUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
			IsExternalLeaderBoardCapable = true;
			ExternalLeaderboardType = ExternalLeaderboardType.GooglePlayGameServices;
			// Push Notifications
			IsPushNotifications = false;
			IsClearGamePrefsAtStart = false;

			Achievements = new List<Achievement>();
			Leaderboards = new List<Leaderboard>();

			// The Ids are opaque strings issued by the service and are copied exactly as they
			// stand; each achievement is worth 100 points.
			Achievements.Add(new Achievement { Type = AchievementType.Completed1stLevel, Id = "CgkIyP_O45UbEAIQAQ", ReferenceName = "Completed First Level", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.Reached3BarsOn1Level, Id = "CgkIyP_O45UbEAIQAg", ReferenceName = "Reached First 3 Bars On A Level", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.Reached3StarsOn3Levels, Id = "CgkIyP_O45UbEAIQAw", ReferenceName = "Reached 3 Bars On All Levels", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.CompletedAllTutorials, Id = "CgkIyP_O45UbEAIQBA", ReferenceName = "Completed All Tutorials", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.UnlockedSplitBrainGame, Id = "CgkIyP_O45UbEAIQBg", ReferenceName = "Unlocked Split Screen", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.RemovedAds, Id = "CgkIyP_O45UbEAIQBQ", ReferenceName = "No Ads", Points = 100 });

			// Two leaderboards, overall and split-brain, with service-issued Ids.
			Leaderboards.Add(new Leaderboard { Type = LeaderboardType.BestOverall, Id = "CgkIyP_O45UbEAIQBw", ReferenceName = "The Next Einstein" });
			Leaderboards.Add(new Leaderboard { Type = LeaderboardType.BestSplitBrain, Id = "CgkIyP_O45UbEAIQCA", ReferenceName = "Split-Brain Champions" });

            // Played Game Requirements
			IsPlayedRequiresEntireLevelPlayed = true;
		}
	}
}
