using System;

namespace Model.Formula
{
	/// <summary>
	/// Exception to throw when the operator type is invalid when getting the result of the IFormulaResult.
	/// </summary>
    public class InvalidFormulaOperatorTypeException : Exception
    {
	    /// <summary>
	    /// Thrown both by operator setters that reject a type and by Result getters on an
	    /// unexpected operator.
	    /// </summary>
	    public InvalidFormulaOperatorTypeException() : base()
		{
		}
	
		public InvalidFormulaOperatorTypeException(string message)
			: base(message)
		{
		}

		public InvalidFormulaOperatorTypeException(string message, Exception inner)
			: base(message, inner)
		{
		}
    }
}
