namespace Model.StroopGame
{
	/// <summary>
	/// The first TOTAL_COLORS values are the ones a game draws from.
	/// </summary>
	public enum StroopColor
	{
		Blue,
		Brown,
		Gold,
		Gray,
		Green,
		Orange,
		Pink,
		Purple,
		Red,
		Yellow,
		Black,
		White
	}
}
