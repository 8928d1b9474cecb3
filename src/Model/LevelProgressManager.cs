using System.Collections.Generic;

using Model;

namespace Model
{
    /// <summary>
    /// Manages the unlocking progress of the levels of a game
    /// </summary>
    public class LevelProgressManager : AbstractProgressManager<Level>
    {
        /// <summary>
        /// Level1 starts unlocked. Level3 is pushed before Level2 so that Level2 sits on top and
        /// unlocks first. A missing level is pushed as null.
        /// </summary>
        public LevelProgressManager(Game game)
        {
            ParentGame = game;

            Unlocked = new Stack<Level>();
            Unlocked.Push(game.FindLevel(LevelType.Level1));

            Locked = new Stack<Level>();
            Locked.Push(game.FindLevel(LevelType.Level3));
            Locked.Push(game.FindLevel(LevelType.Level2));
        }

        public Game ParentGame { get; private set; }

        /// <summary>
        /// The next level may be unlocked once
        /// the last unlocked level has been played
        /// </summary>
        public override bool IsNextUnLocked()
        {
            var lastUnlocked = LastUnlocked;
            return lastUnlocked.IsPlayed;
        }
    }
}
