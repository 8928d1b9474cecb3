/*
 * Connects the leaderboard and achievement contract to Google Play Game Services through the
 * PlayGameServices and GPGManager plugin calls. The constructor starts sign-in when the player is
 * not signed in and subscribes to the authentication events, setting achievement toast placement
 * on success. Posting a score or achievement first looks up its settings in the App singleton's
 * GameState and returns quietly when none exist. It then sends the score or achievement only if
 * the App's leaderboard manager reports a signed-in player.
 */
using UnityEngine;

namespace Model
{
	/// <summary>
	/// Wraps the Google Play Game Services functionality for Leaderboard and Achievements Management
	/// <see cref="http://docs.prime31.com/planet-original/unity-play-game-services-android/index.html"/>
	/// </summary>
	public class GooglePlayLeaderboardManager : LeaderboardManager
	{
		public GooglePlayLeaderboardManager()
		{
			Debug.Log ("GooglePlayLeaderboardManager -> Attempting to Instantiate");

			if (!IsSignedIn ())
				Authenticate ();	
			
			// These lambdas are not stored, so they cannot be unsubscribed, and each instance adds
			// handlers that stay on the static events.
			GPGManager.authenticationSucceededEvent += ( string userId ) =>
			{
				Debug.Log( "Authentication Succeeded" );
				SetAchievementToastSettings();
			};
			
			GPGManager.authenticationFailedEvent += ( string error ) =>
			{
				Debug.Log( "Authentication Failed: " + error );
			};

			Debug.Log ("GooglePlayLeaderboardManager -> Instantiation Complete");
		}

		public void SetAchievementToastSettings()
		{
			PlayGameServices.setAchievementToastSettings( GPGToastPlacement.Bottom, 50 );
		}

		public void AttemptSilentAuthentication()
		{
			PlayGameServices.attemptSilentAuthentication();
		}

		public void Authenticate()
		{
			PlayGameServices.authenticate();
		}

		public void SignOut()
		{
			PlayGameServices.signOut();
		}

		public bool IsSignedIn()
		{
			// Queries the plugin twice, once for the log and once for the result.
			Debug.Log("is signed in? " + PlayGameServices.isSignedIn());
			return PlayGameServices.isSignedIn();
		}

		public void LoadPlayerInfo()
		{
			// Only logs the player info; nothing is stored or returned.
			var playerInfo = PlayGameServices.getLocalPlayerInfo();
			Prime31.Utils.logObject(playerInfo);
		}

		public override void ShowLeaderboards()
		{
			Debug.Log ("GooglePlayLeaderboardManager -> Showing Leaderboard");
			PlayGameServices.showLeaderboards();
		}

		public override void ShowAchievements()
		{
			Debug.Log ("GooglePlayLeaderboardManager -> Showing Achievements");
			PlayGameServices.showAchievements();
		}

		public override void PostScore (LeaderboardType leaderboardType, int score)
		{
			Debug.Log("GooglePlayLeaderboardManager -> Attempting to Post Score");
			Leaderboard leaderboard = FindLeaderboardSetting(leaderboardType);
			if (leaderboard == null) return;

			// The sign-in check goes through the App's leaderboard manager, not this instance; the
			// cast throws InvalidCastException if that manager is of another type.
			var leaderboardManager = (GooglePlayLeaderboardManager)Unity3d.Wiki.Patterns.Singleton<App>.Instance.GameState.LeaderboardManager;
			if (leaderboardManager.IsSignedIn())
			{
				Debug.Log("GooglePlayLeaderboardManager -> User is signed in. Posting score");
				PlayGameServices.submitScore(leaderboard.Id, score, string.Empty);
			}			
			else
			{
				Debug.Log("GooglePlayLeaderboardManager -> User NOT signed in. Not posting score");
			}
		}

		public override void RetrieveTopScores (LeaderboardType leaderboardType)
		{
			Leaderboard leaderboard = FindLeaderboardSetting(leaderboardType);
			// Requires settings for the type; without them, reading leaderboard.Id throws
			// NullReferenceException.
			PlayGameServices.loadScoresForLeaderboard(leaderboard.Id, GPGLeaderboardTimeScope.AllTime, false, false);
		}

		public override void RetrieveMyTopScores (LeaderboardType leaderboardType)
		{
			Leaderboard leaderboard = FindLeaderboardSetting(leaderboardType);
			if (leaderboard == null) return;
				
			throw new System.Exception();
		}

		public override void RetrieveAchievementMetadata()
		{
			// Only logs the metadata; nothing is returned or stored.
			var metadataList = PlayGameServices.getAllAchievementMetadata();
			Prime31.Utils.logObject(metadataList);
		}

		public override void RetrieveAchievements ()
		{
			throw new System.Exception();
		}

		public override void PostAchievement(AchievementType achievemntType)
		{
			Debug.Log("GooglePlayLeaderboardManager -> Attempting to Post Achievment");
			Achievement achievement = FindAchievementSetting(achievemntType);
			// Achievement types without settings in GameState are skipped silently.
			if (achievement == null) return;

			Debug.Log ("GooglePlayLeaderboardManager -> Report achievement: " + achievement.ReferenceName + " (" + achievement.Id + ")");
			
			var leaderboardManager = (GooglePlayLeaderboardManager)Unity3d.Wiki.Patterns.Singleton<App>.Instance.GameState.LeaderboardManager;
			if (leaderboardManager.IsSignedIn())
			{
				Debug.Log("GooglePlayLeaderboardManager -> User is signed in. Posting achievement");
				PlayGameServices.unlockAchievement(achievement.Id, true);
			}
			else
			{
				Debug.Log("GooglePlayLeaderboardManager -> User NOT signed in. Not posting score");
			}
		}

		/// <summary>
		/// Both lookups read the App singleton's GameState rather than a stored reference, so the
		/// App must be set up before any post.
		/// </summary>
		private Leaderboard FindLeaderboardSetting(LeaderboardType leaderboardType)
		{
			return Unity3d.Wiki.Patterns.Singleton<App>.Instance.GameState.FindLeaderboardSettings(leaderboardType);
		}

		private Achievement FindAchievementSetting(AchievementType achievementType)
        {
            return Unity3d.Wiki.Patterns.Singleton<App>.Instance.GameState.FindAchievementSettings(achievementType);
        }
	}
}
