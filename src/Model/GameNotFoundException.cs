using System;

namespace Model
{
	/// <summary>
	/// Exception to throw when the specified Game cannot be found in Games.
	/// </summary>
	public class GameNotFoundException : Exception
	{
	    /// <summary>
	    /// Raised when a lookup in Games finds no matching Game; carries an optional message.
	    /// </summary>
	    public GameNotFoundException() : base()
		{
		}
	
		public GameNotFoundException(string message)
			: base(message)
		{
		}

		public GameNotFoundException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
