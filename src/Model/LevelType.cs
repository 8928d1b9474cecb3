namespace Model
{
	/// <summary>
	/// Level1..Level3 are 1..3, so a level button's number casts straight to its level.
	/// </summary>
	public enum LevelType
	{
		Level1 = 1,
		Level2 = 2,
		Level3 = 3,
		SingleLevel = 4
	}
}
