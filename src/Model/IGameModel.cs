namespace Model
{
	/// <summary>
	/// A mini-game's rules: deals the puzzles and knows the answers.
	/// </summary>
	public interface IGameModel
	{
	}
}
