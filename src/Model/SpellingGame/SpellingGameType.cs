/*
 * Five-, seven- or eight-letter variants, with NotSpecified as 0, the default value.
 */
namespace Model.SpellingGame
{
	public enum SpellingGameType
	{
		NotSpecified = 0,
		FiveLetters = 1,
		SevenLetters = 2,
		EightLetters = 3
	}
}
