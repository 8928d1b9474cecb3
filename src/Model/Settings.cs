/*
 * Holds one platform's build configuration: versions, store identity, purchase, sharing, rating,
 * advertising, leaderboard and push options, plus the achievement and leaderboard lists. Every
 * property has a protected setter. Each subclass shown sets its values once, in its constructor,
 * so other code only reads them.
 */
using System.Collections.Generic;

namespace Model {
	public abstract class Settings {
		/// <summary>
		/// The constructor is protected, so only the platform subclasses can be created.
		/// </summary>
		protected Settings() {
			
		}

		public string BundleId {
			get; protected set;
		}
		public string DevBundleId {
			get; protected set;
		}
		public string StoreId {
			get; protected set;
		}
		public string Name {
			get; protected set;
		}
		public string Sku {
			get; protected set;
		}
		public string ProductionVersion {
			get; protected set;
		}
		public string DevelopmentVersion {
			get; protected set;
		}
		public bool IsInAppPurchaseCapable {
			get; protected set;
		}
		public InAppPurchaseType InAppPurchaseType {
			get; protected set;
		}
		public string InAppPurchaseKey {
			get; protected set;
		}
		public bool IsSharingCapable {
			get; protected set;
		}
		public bool IsTwitterSharingCapable {
			get; protected set;
		}
		public string TwitterAppKey {
			get; protected set;
		}
		public string TwitterAppPass {
			get; protected set;
		}
		public bool IsFacebookSharingCapable {
			get; protected set;
		}
		public string FacebookAppKey {
			get; protected set;
		}
		public string FacebookAppPass {
			get; protected set;
		}
		public bool IsRateAppCapable {
			get; protected set;
		}
		public RateAppType RateAppType {
			get; protected set;
		}
		public bool IsAdvertisingCapable {
			get; protected set;
		}
		public AdvertisingType AdvertisingType {
			get; protected set;
		}
		public string AdvertisingKey {
			get; protected set;
		}
		public bool IsBannerAdsCapable {
			get; protected set;
		}
		public string BannerAdUnitId {
			get; protected set;
		}
		public bool IsInterstitialAdsCapable {
			get; protected set;
		}
		public string InterstitialAdUnitId {
			get; protected set;
		}
		public bool IsExternalLeaderBoardCapable {
			get; protected set;
		}
		public ExternalLeaderboardType ExternalLeaderboardType {
			get; protected set;
		}
		public bool IsPushNotifications {
			get; protected set;
		}
		public bool IsAdvertisingTestMode {
			get; protected set;
		}
		/// <summary>
		/// Stays null unless a subclass assigns it; the iOS and Google Play settings assign it, and
		/// the others shown leave it unset.
		/// </summary>
		public string[] AdvertisingTestDeviceIds {
			get; protected set;
		}
		public bool IsClearGamePrefsAtStart {
			get; protected set;
		}
		public bool IsPlayedRequiresEntireLevelPlayed {
			get; protected set;
		}
		/// <summary>
		/// Both lists stay null unless a subclass creates them, as the Mac, iOS and Google Play
		/// settings do. Code reading them for any other platform gets null.
		/// </summary>
		public List<Leaderboard> Leaderboards {
			get; protected set;
		}
		public List<Achievement> Achievements {
			get; protected set;
		}
	}
}
