/*
 * Lists the external leaderboard services to pick from, with None first as the default.
 */
namespace Model
{
	public enum ExternalLeaderboardType
	{
		None,
		GooglePlayGameServices,
		AmazonGameCircle,
		iOSGameCenter,
		MacGameCenter,
		Fake
	}
}
