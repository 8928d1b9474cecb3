namespace Model.Formula
{
	/// <summary>
	/// A formula of the form "A op B op C".
	/// </summary>
	public interface I3VariableFormula : IFormula
	{
		int A { get; set; }

		int B { get; set; }

		int C { get; set; }

		OperatorType OperatorAB { get; set; }

		OperatorType OperatorBC { get; set; }
	}
}
