/*
 * Settings for the iOS build. They give the bundle and store identity, a production version of 1.3
 * and a separate development version string, and turn on App Store purchases and rating. They also
 * turn on sharing on both services, AdMob interstitial ads without banners, and Game Center. The
 * achievement and leaderboard lists use the same types and display names as the Mac list, but with
 * Ids that have no _mac suffix.
 */
using System;
using System.Collections.Generic;

namespace Model {
	public class AppleiOSSettings :  Settings {
		public AppleiOSSettings() {
			// Bundle identifier for the iOS app; StoreId is kept separately.
			BundleId = "com.norvibex.achievebraintraining";
			StoreId = "YOUR_APP_STORE_ID";
			// Multi-Platform Specific
			ProductionVersion = "1.3";
			// The development version appends .0.Dev, so development builds report a different
			// string from production.
			DevelopmentVersion = "1.3.0.Dev";
			Name = "Achieve - Brain Training";
			Sku = "ACHIEVE-001";
			// Purchases
			IsInAppPurchaseCapable = true;
			InAppPurchaseType = InAppPurchaseType.iOSAppStore;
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
			IsRateAppCapable = true;
			RateAppType = RateAppType.iOSAppStore;
			// Advertising
			IsAdvertisingCapable = true;
			AdvertisingType = AdvertisingType.GoogleAdMob;
			AdvertisingKey = "YOUR_ADMOB_PUBLISHER_ID";
			IsAdvertisingTestMode = false;
			// Test device Ids are set even though IsAdvertisingTestMode is false.
			AdvertisingTestDeviceIds = new [] { "YOUR_TEST_DEVICE_ID_1", "YOUR_TEST_DEVICE_ID_2" };
			IsBannerAdsCapable = false;
			BannerAdUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
			IsInterstitialAdsCapable = true;
			InterstitialAdUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
			IsExternalLeaderBoardCapable = true;
			ExternalLeaderboardType = ExternalLeaderboardType.iOSGameCenter;
			// Push Notifications
			IsPushNotifications = false;
			IsClearGamePrefsAtStart = false;

			// Creates the lists before they are filled; without this step the Add calls would have
			// no list to add to.
			Achievements = new List<Achievement>();
			Leaderboards = new List<Leaderboard>();

			// Six achievements of 100 points each, one for each AchievementType used here.
			Achievements.Add(new Achievement { Type = AchievementType.Completed1stLevel, Id = "completed_first_level", ReferenceName = "Completed First Level", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.Reached3BarsOn1Level, Id = "reached_first_3_bars_1_level", ReferenceName = "Reached First 3 Bars On A Level", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.Reached3StarsOn3Levels, Id = "reached_3_bars_all_levels", ReferenceName = "Reached 3 Bars On All Levels", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.CompletedAllTutorials, Id = "completed_all_tutorials", ReferenceName = "Completed All Tutorials", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.UnlockedSplitBrainGame, Id = "unlocked_split_screen", ReferenceName = "Unlocked Split Screen", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.RemovedAds, Id = "no_ads", ReferenceName = "No Ads", Points = 100 });

			// Two leaderboards, each Id in reverse-domain form.
			Leaderboards.Add(new Leaderboard { Type = LeaderboardType.BestOverall, Id = "com.norvibex.abt.bestoverall", ReferenceName = "The Next Einstein" });
			Leaderboards.Add(new Leaderboard { Type = LeaderboardType.BestSplitBrain, Id = "com.norvibex.abt.bestsplitbrain", ReferenceName = "Split-Brain Champions" });

            // Played Game Requirements
			IsPlayedRequiresEntireLevelPlayed = true;
		}
	}
}
