using System;

namespace Model
{
	/// <summary>
	/// Exception to throw when the specified Level cannot be found in Levels.
	/// </summary>
	public class LevelNotFoundException : Exception
	{
	    /// <summary>
	    /// Raised when a lookup in Levels finds no matching Level; carries an optional message.
	    /// </summary>
	    public LevelNotFoundException() : base()
		{
		}
	
		public LevelNotFoundException(string message)
			: base(message)
		{
		}

		public LevelNotFoundException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
