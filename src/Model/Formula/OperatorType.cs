/*
 * The four arithmetic operators, numbered 0 to 3 in declaration order.
 */
namespace Model.Formula
{
	public enum OperatorType
	{
		Addition,
		Subtraction,
		Multiplication,
		Division
	}
}
