namespace Model
{
	/// <summary>
	/// A mini-game's scene script: shows the puzzles and scores the answers.
	/// </summary>
	public interface IGameView
	{
	}
}
