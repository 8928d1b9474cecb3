using System.Collections.Generic;

namespace Model
{
	/// <summary>
	/// Keeps items in two stacks. The top of Locked is always the next item to unlock, so item
	/// order matters when the stacks are filled.
	/// </summary>
	public abstract class AbstractProgressManager<T>
	{
		public Stack<T> Unlocked { get; protected set; }
		public Stack<T> Locked { get; protected set; }

		/// <summary>
		/// Gets the last unlocked.
		/// </summary>
		/// <value>The last unlocked.</value>
		public T LastUnlocked
		{
			get{ return Unlocked.Peek (); }
		}

		/// <summary>
		/// Gets the next locked.
		/// </summary>
		/// <value>The next locked.</value>
		public T NextLocked
		{
			get { return Locked.Peek (); }
		}

		protected AbstractProgressManager () : base () { }

		public abstract bool IsNextUnLocked();
		
		/// <summary>
		/// Keeps unlocking until IsNextUnLocked is false or Locked is empty, so several items can
		/// be unlocked in one call.
		/// </summary>
		public void Update()
		{
			if (Locked.Count > 0 && IsNextUnLocked()) 
			{
				Unlocked.Push(Locked.Pop());
				Update();
			}
		}
	}
}
