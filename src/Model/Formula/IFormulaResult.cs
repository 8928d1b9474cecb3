/*
 * Declares a formula-result interface that requires no members of its implementers.
 */
namespace Model.Formula
{
	public interface IFormulaResult
	{
	}
}
