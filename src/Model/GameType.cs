namespace Model
{
	/// <summary>
	/// The games of the app. The first five are 0..4, so a random int in that range picks one.
	/// </summary>
	public enum GameType
	{
		BiggerOrSmaller = 0,
		OddOneOut = 1,
		RightOrWrong = 2,
		SpellTest = 3,
		StroopTest = 4,
		LeftRight = 5,
		NearFarMatching = 6
	}
}
