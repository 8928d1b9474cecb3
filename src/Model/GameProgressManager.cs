/*
 * Sets up game unlocking: StroopTest starts unlocked and five other games start locked. The next
 * game counts as unlockable once every level of the game given by LastUnlocked has been played.
 */
using System.Collections.Generic;

using Model;

namespace Model
{
	public class GameProgressManager : AbstractProgressManager<Game>
	{
		public GameProgressManager(GameState gameState)
		{
			GameState = gameState;

			Unlocked = new Stack<Game>();
			Unlocked.Push(GameState.Games.Find(GameType.StroopTest));

			Locked = new Stack<Game>();
			// A stack is last in, first out, so SpellTest, pushed last, sits on top and LeftRight
			// sits at the bottom.
			Locked.Push(GameState.Games.Find(GameType.LeftRight));
			Locked.Push(GameState.Games.Find(GameType.BiggerOrSmaller));
			Locked.Push(GameState.Games.Find(GameType.RightOrWrong));
			Locked.Push(GameState.Games.Find(GameType.OddOneOut));
			Locked.Push(GameState.Games.Find(GameType.SpellTest));
		}

		public GameState GameState {
			get;
			private set;
		}

		public override bool IsNextUnLocked()
		{
			return LastUnlocked.IsAllLevelsPlayed;
		}
	}
}
