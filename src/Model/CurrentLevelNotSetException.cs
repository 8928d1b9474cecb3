using System;

namespace Model
{
	/// <summary>
	/// Exception to throw when the current Level has not been set.
	/// </summary>
	public class CurrentLevelNotSetException : Exception
	{
	    /// <summary>
	    /// Signals that an operation needed a current Level before one was assigned.
	    /// </summary>
	    public CurrentLevelNotSetException() : base()
		{
		}
	
		public CurrentLevelNotSetException(string message)
			: base(message)
		{
		}

		public CurrentLevelNotSetException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
