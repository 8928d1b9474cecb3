namespace Model.Formula
{
	/// <summary>
	/// Deals a random formula for one difficulty level.
	/// </summary>
	public interface IGameStrategy
	{
		IFormula CalculateRandomFormula();
	}
}
