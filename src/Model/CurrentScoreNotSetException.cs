using System;

namespace Model
{
	/// <summary>
	/// Exception to throw when the current Score has not been set.
	/// </summary>
	public class CurrentScoreNotSetException : Exception
	{
	    /// <summary>
	    /// Signals that an operation needed a current Score before one was assigned.
	    /// </summary>
	    public CurrentScoreNotSetException() : base()
		{
		}
	
		public CurrentScoreNotSetException(string message)
			: base(message)
		{
		}

		public CurrentScoreNotSetException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
