/*
 * Abstract contract for leaderboard and achievement services. It covers showing their screens,
 * posting scores and unlocked achievements, and loading scores and achievement data.
 */
using UnityEngine;


namespace Model
{
    public abstract class LeaderboardManager
    {
		public abstract void ShowLeaderboards();
		
		public abstract void ShowAchievements();

        public abstract void PostScore(LeaderboardType leaderboardType, int score);

        public abstract void RetrieveTopScores(LeaderboardType leaderboardType);

		public abstract void RetrieveMyTopScores(LeaderboardType leaderboardType);

        public abstract void RetrieveAchievementMetadata();
		
		public abstract void RetrieveAchievements();

		public abstract void PostAchievement(AchievementType achievemntType);
    }
}
