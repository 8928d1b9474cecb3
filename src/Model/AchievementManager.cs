/*
 * Tracks earned achievements as PlayerPrefs keys named "Achievement" plus the enum name, and
 * unlocks new ones on the leaderboard service. Update refreshes stars for each level of the
 * current game, tests four rules against the current game and level, and passes each new
 * achievement to CompletedAchievement. CompletedAchievement posts it through
 * GameState.LeaderboardManager and writes its key. The AchievementsEarned getter turns those keys
 * back into a list, and nothing is posted unless GameState reports an external leaderboard
 * capability.
 */
using UnityEngine;
using System.Collections.Generic;

using Unity3d.Wiki.Patterns;

namespace Model
{
	public class AchievementManager
	{
		private List<AchievementType> _AchievementsEarned;

		public AchievementManager(GameState gameState)
		{
			this.GameState = gameState;
			// The private setter leaves the field non-null, and the getter rebuilds only while it
			// is non-null, so every later read reloads from PlayerPrefs.
			this.AchievementsEarned = new List<AchievementType>(6);
			Debug.Log ("AchievementManager -> Instantiated");
		}

		public GameState GameState { get; private set; }

		public List<AchievementType> AchievementsEarned 
		{ 
			get 
			{
				if (_AchievementsEarned != null)
				{
					Debug.Log("Attempting to load achievements");

					string AchievementCompleted1stLevel = "Achievement" + AchievementType.Completed1stLevel;
					string AchievementReached3BarsOn1Level = "Achievement" + AchievementType.Reached3BarsOn1Level;
					string AchievementReached3StarsOn3Levels = "Achievement" + AchievementType.Reached3StarsOn3Levels;
					string AchievementRemovedAds = "Achievement" + AchievementType.RemovedAds;
					string AchievementUnlockedSplitBrainGame = "Achievement" + AchievementType.UnlockedSplitBrainGame;
					string AchievementCompletedAllTutorials = "Achievement" + AchievementType.CompletedAllTutorials;
					
					// Only the presence of each key counts; the stored value is never read.
					bool isCompleted1stLevel = PlayerPrefs.HasKey(AchievementCompleted1stLevel);
					bool isReached3BarsOn1Level = PlayerPrefs.HasKey(AchievementReached3BarsOn1Level);
					bool isReached3StarsOn3Levels = PlayerPrefs.HasKey(AchievementReached3StarsOn3Levels);
					bool isRemovedAds = PlayerPrefs.HasKey(AchievementRemovedAds);
					bool isUnlockedSplitBrainGame = PlayerPrefs.HasKey(AchievementUnlockedSplitBrainGame);
					bool isCompletedAllTutorials = PlayerPrefs.HasKey(AchievementCompletedAllTutorials);

					// Filled in the order of the checks: with only the RemovedAds and
					// CompletedAllTutorials keys set, the list is [RemovedAds,
					// CompletedAllTutorials].
					var achiementsEarned = new List<AchievementType>();
					if (isCompleted1stLevel) achiementsEarned.Add(AchievementType.Completed1stLevel);
					if (isReached3BarsOn1Level) achiementsEarned.Add(AchievementType.Reached3BarsOn1Level);
					if (isReached3StarsOn3Levels) achiementsEarned.Add(AchievementType.Reached3StarsOn3Levels);
					if (isRemovedAds) achiementsEarned.Add(AchievementType.RemovedAds);
					if (isUnlockedSplitBrainGame) achiementsEarned.Add(AchievementType.UnlockedSplitBrainGame);
					if (isCompletedAllTutorials) achiementsEarned.Add(AchievementType.CompletedAllTutorials);
					_AchievementsEarned = achiementsEarned;
				}
				return _AchievementsEarned;
			}
			private set
			{
				_AchievementsEarned = value;
			}
		}

		/// <summary>
		/// Passing false for displayAchievements lets Update open the achievements screen once
		/// after several unlocks.
		/// </summary>
		public void CompletedAchievement(AchievementType achievementType, bool displayAchievements)
		{
			if (!GameState.Capabilities.IsExternalLeaderBoardCapable)
			{
				Debug.Log ("Scoring -> No leaderboard available");
				return;
			}
			
			if (!IsAchievementNew(achievementType))
			{
				Debug.Log ("Achievement already earned");
				return;
			}
			
			Debug.Log ("Achievement Earned -> " + achievementType);
			GameState.LeaderboardManager.PostAchievement(achievementType);
			AchievementsEarned.Add(achievementType);
			
			// The list added to above is replaced on the next read, so this key is what keeps the
			// achievement counted and stops it being posted again.
			PlayerPrefs.SetInt("Achievement" + achievementType, 1);
			
			if (displayAchievements) GameState.LeaderboardManager.ShowAchievements();
		}
		
		public bool IsAchievementNew(AchievementType achievementType)
		{
			return !AchievementsEarned.Contains(achievementType);
		}
		
		/// <summary>
		/// Reset to false on each Update that gets past the sign-in check, and set when that run
		/// unlocks anything.
		/// </summary>
		public bool IsAchievementEarned { get; set; }
		
		public void Update()
		{
			Debug.Log ("AchievementManager -> Attempting to display leaderboard");
			if (!GameState.Capabilities.IsExternalLeaderBoardCapable)
            {
                Debug.Log("Scoring -> No leaderboard available");
                return;
			}
			// Explicit cast: a leaderboard manager of another type throws InvalidCastException
			// here.
			var googlePlayLeaderboard = (GooglePlayLeaderboardManager)Unity3d.Wiki.Patterns.Singleton<App>.Instance.GameState.LeaderboardManager;
			if (!googlePlayLeaderboard.IsSignedIn())
			{
				Debug.Log("LeaderboardButton -> User is NOT signed in");
				return;
			}
			
			foreach (var level in GameState.CurrentGame.Levels)
			{				
				GameState.RefreshStarsByTypes (GameState.CurrentGame.Type, level.Type);
			}
			
			IsAchievementEarned = false;			
			if (GameState.CurrentGame.Type == GameType.NearFarMatching && GameState.CurrentLevel.Type == LevelType.Level1 && IsAchievementNew (AchievementType.Completed1stLevel))
			{
				IsAchievementEarned = true;
				CompletedAchievement (AchievementType.Completed1stLevel, false);
			}
			if (GameState.CurrentGame.Type == GameType.BiggerOrSmaller && GameState.CurrentLevel.Type == LevelType.Level3 && IsAchievementNew (AchievementType.UnlockedSplitBrainGame))
			{
				IsAchievementEarned = true;
				CompletedAchievement (AchievementType.UnlockedSplitBrainGame, false);
			}			
			// The rules are independent: a current level at 3 stars in a game totalling 9 unlocks
			// both star achievements, and then one achievements screen is shown.
			if (GameState.CurrentLevel.Stars == 3 && IsAchievementNew (AchievementType.Reached3BarsOn1Level))
			{
				IsAchievementEarned = true;
				CompletedAchievement (AchievementType.Reached3BarsOn1Level, false);
			}
			if (GameState.CurrentGame.Stars == 9 && IsAchievementNew (AchievementType.Reached3StarsOn3Levels))
			{
				IsAchievementEarned = true;
				CompletedAchievement (AchievementType.Reached3StarsOn3Levels, false);
			}
			if(IsAchievementEarned)
				GameState.LeaderboardManager.ShowAchievements();
        }
    }
}
