/*
 * Stroop variants Color, Word and Mix, fixed explicitly at 0, 1 and 2.
 */
namespace Model.StroopGame
{
	public enum StroopGameType
	{
		Color = 0,
		Word = 1,
		Mix = 2
	}
}
