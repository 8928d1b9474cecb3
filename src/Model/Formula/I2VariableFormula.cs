namespace Model.Formula
{
	/// <summary>
	/// A formula of the form "A op B".
	/// </summary>
	public interface I2VariableFormula : IFormula
	{
		int A { get; set; }

		int B { get; set; }

		OperatorType OperatorAB { get; set; }
	}
}
