using System;

namespace Model
{
	/// <summary>
	/// Exception to throw when the current Game has not been set.
	/// </summary>
	public class CurrentGameNotSetException : Exception
	{
	    /// <summary>
	    /// Signals that an operation needed a current Game before one was assigned.
	    /// </summary>
	    public CurrentGameNotSetException() : base()
		{
		}
	
		public CurrentGameNotSetException(string message)
			: base(message)
		{
		}

		public CurrentGameNotSetException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
