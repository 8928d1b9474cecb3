/*
 * Settings subclass whose constructor fills in defaults for the Amazon build. It turns on in-app
 * purchases through the Amazon store, Twitter and Facebook sharing, AdMob banner and interstitial
 * ads, and the GameCircle leaderboard. App rating and push notifications are switched off.
 */
namespace Model
{
	/// <summary>
	/// All information to be loaded upon app start
	/// </summary>
	public class AmazonSettings : Settings
	{
		public AmazonSettings()
		{
			// Empty strings leave both versions, and below them the purchase and advertising keys,
			// unset for this build.
			ProductionVersion = string.Empty;
			DevelopmentVersion = string.Empty;

			IsInAppPurchaseCapable = true;
			InAppPurchaseType = InAppPurchaseType.AmazonStore;
			InAppPurchaseKey = string.Empty;

			// Sharing Default is YES
			IsSharingCapable = true;

			IsTwitterSharingCapable = true;
			TwitterAppKey = "YOUR_TWITTER_APP_KEY";
			TwitterAppPass = "YOUR_TWITTER_APP_SECRET";

			IsFacebookSharingCapable = true;
			FacebookAppKey = "YOUR_FACEBOOK_APP_ID";
			FacebookAppPass = "YOUR_FACEBOOK_APP_SECRET";


			// Rating is switched off and its type set to None, so the flag and the type agree.
			IsRateAppCapable = false;
			RateAppType = RateAppType.None;

			IsAdvertisingCapable = true;
			AdvertisingType = AdvertisingType.GoogleAdMob;
			AdvertisingKey = string.Empty;
			IsAdvertisingTestMode = false;

			IsBannerAdsCapable = true;
			BannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";

			IsInterstitialAdsCapable = true;
			InterstitialAdUnitId =  "YOUR_INTERSTITIAL_AD_UNIT_ID";


			IsExternalLeaderBoardCapable = true;
			ExternalLeaderboardType = ExternalLeaderboardType.AmazonGameCircle;


			IsPushNotifications = false;

			IsClearGamePrefsAtStart = true;
		}


	}
}
