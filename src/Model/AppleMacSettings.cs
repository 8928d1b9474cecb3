/*
 * Settings for the Mac build. All capability flags are off, and a level counts as played only when
 * the whole level is played. The constructor also fills the achievement and leaderboard lists.
 * Each entry pairs an AchievementType or LeaderboardType with a Mac-specific Id and a display
 * name, and achievements also carry points.
 */
using System;
using System.Collections.Generic;

namespace Model {
	public class AppleMacSettings :  Settings {
		public AppleMacSettings() {
			// Multi-Platform Specific
			ProductionVersion = "1.0";
			DevelopmentVersion = "1.0";
			// Purchases
			IsInAppPurchaseCapable = false;
			InAppPurchaseType = InAppPurchaseType.None;
			InAppPurchaseKey = String.Empty;
			// Sharing
            IsSharingCapable = false;
			IsTwitterSharingCapable = false;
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
			AdvertisingType = AdvertisingType.None;
			AdvertisingKey = String.Empty;
			IsAdvertisingTestMode = false;
			IsBannerAdsCapable = false;
			BannerAdUnitId = String.Empty;
			IsInterstitialAdsCapable = false;
			InterstitialAdUnitId = String.Empty;
			IsExternalLeaderBoardCapable = false;
			// The type is recorded while IsExternalLeaderBoardCapable stays false.
			ExternalLeaderboardType = ExternalLeaderboardType.MacGameCenter;
			// Push Notifications
			IsPushNotifications = false;
			IsClearGamePrefsAtStart = false;
			// Played Game Requirements
			IsPlayedRequiresEntireLevelPlayed = true;

			// Creates the lists here; a settings class that skips this step leaves both properties
			// null.
			Achievements = new List<Achievement>();
			Leaderboards = new List<Leaderboard>();

			// Six achievements, each worth 100 points. Their Ids differ from the iOS ones by the
			// _mac suffix.
			Achievements.Add(new Achievement { Type = AchievementType.Completed1stLevel, Id = "completed_first_level_mac", ReferenceName = "Completed First Level", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.Reached3BarsOn1Level, Id = "reached_first_3_bars_1_level_mac", ReferenceName = "Reached First 3 Bars On A Level", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.Reached3StarsOn3Levels, Id = "reached_3_bars_all_levels_mac", ReferenceName = "Reached 3 Bars On All Levels", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.CompletedAllTutorials, Id = "completed_all_tutorials_mac", ReferenceName = "Completed All Tutorials", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.UnlockedSplitBrainGame, Id = "unlocked_split_screen_mac", ReferenceName = "Unlocked Split Screen", Points = 100 });
			Achievements.Add(new Achievement { Type = AchievementType.RemovedAds, Id = "no_ads_mac", ReferenceName = "No Ads", Points = 100 });

			// Two leaderboards, overall and split-brain, each with its own Id and display name.
			Leaderboards.Add(new Leaderboard { Type = LeaderboardType.BestOverall, Id = "com.norvibex.abt.mac.bestoverall", ReferenceName = "The Next Einstein" });
			Leaderboards.Add(new Leaderboard { Type = LeaderboardType.BestSplitBrain, Id = "com.norvibex.abt.mac.bestsplitbrain", ReferenceName = "Split-Brain Champions" });
		}
	}
}
