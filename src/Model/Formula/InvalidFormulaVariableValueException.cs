using System;

namespace Model.Formula
{
	/// <summary>
	/// Exception to throw when the the value of the variable is out of range when setting the properties.
	/// </summary>
    public class InvalidFormulaVariableValueException : Exception
    {
	    /// <summary>
	    /// Thrown by formula setters when an operand falls outside that formula's MIN..MAX range.
	    /// </summary>
	    public InvalidFormulaVariableValueException() : base()
		{
		}
	
		public InvalidFormulaVariableValueException(string message)
			: base(message)
		{
		}

		public InvalidFormulaVariableValueException(string message, Exception inner)
			: base(message, inner)
		{
		}
    }
}
