/*
 * Lists the six achievement kinds, from finishing a first level to removing ads.
 */
namespace Model
{
	public enum AchievementType
	{
		Completed1stLevel,
		Reached3BarsOn1Level,
		Reached3StarsOn3Levels,
		CompletedAllTutorials,
		UnlockedSplitBrainGame,
		RemovedAds
	}
}
