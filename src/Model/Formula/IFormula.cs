/*
 * Exposes a formula's computed value as a read-only float Result.
 */
namespace Model.Formula
{
	public interface IFormula
	{
		float Result { get; }
	}
}
