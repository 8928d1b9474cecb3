/*
 * Two leaderboard choices: BestOverall is 0 and BestSplitBrain is 1.
 */
namespace Model
{
	public enum LeaderboardType
	{
		BestOverall,
		BestSplitBrain
	}
}
