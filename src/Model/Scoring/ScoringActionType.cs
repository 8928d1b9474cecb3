/*
 * Declares no named values, so only a cast gives it anything but 0.
 */
namespace Model.Scoring
{
	public enum ScoringActionType
	{
	}
}
