/*
 * List of Game objects with totals computed over all games on each read: levels played, completed
 * games, stars and overall score. It also offers lookup by GameType and a comma-separated list of
 * names. Every property builds its result afresh from the current contents, and nothing is cached.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Model
{
    // Bridge class between Game(s) which consists of GameType enumerables and a list of Levels
    // used to manage the list of games possible in the game land
    public class Games : List<Game>
    {
        #region Constructors

        public Games()
        {
            // Default Constructor
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns a new list each time; changes to it do not affect the games.
        /// </summary>
        public Levels LevelsPlayed
        {
            get
            {
                var levelsPlayed = new Levels();
                foreach (var game in this)
                {
                    levelsPlayed.AddRange(game.LevelsPlayed);
                }
                return levelsPlayed;
            }
        }

        public int GamesPlayedCompletelyTotal
        {
            get
            {
                return this.Count(x => x.IsAllLevelsPlayed);
            }
        }

        /// <summary>
        /// Derived only from the number of levels played, one game per three levels and capped at
        /// 5: 7 played levels gives 2, and 15 or more gives 5.
        /// </summary>
        public int GamesPlayedOrAttemptedTotal
        {
            get
            {
                var levelsPlayedTotal = LevelsPlayed.Count;
                if (levelsPlayedTotal < 3)
                {
                    return 0;
                }
                else if (levelsPlayedTotal < 6)
                {
                    return 1;
                }
                else if (levelsPlayedTotal < 9)
                {
                    return 2;
                }
                else if (levelsPlayedTotal < 12)
                {
                    return 3;
                }
                else if (levelsPlayedTotal < 15)
                {
                    return 4;
                }
                return 5;
            }
        }

        public int Stars
        {
            get
            {
                var total = 0;
                foreach (var game in this)
                {
                    total = total + game.Stars;
                }
                return total;
            }
        }

        public int OverallScore
        {
            get
            {
                var total = 0;
                foreach (var game in this)
                {
                    total = total + game.OverallGameScore;
                }
                return total;
            }
        }

        /// <summary>
        /// Keeps the games with exactly three levels, in their original order, as a new Games list.
        /// </summary>
        public Games All3LevelGames
        {
            get
            {
                var games = new Games();
                games.AddRange(this.Where(x => x.Levels.Count == 3));
                return games;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the first game of that type, or null when none matches.
        /// </summary>
        public Game Find(GameType gameType)
        {
            return this.Where(x => x.Type == gameType).FirstOrDefault();
        }

        //  Return a csv string of game names
        public override string ToString()
        {
            var names = new List<string>();
            foreach (var game in this)
            {
                names.Add(game.ToString());
            }
            // Names are joined with a comma and a space, so two games give "A, B" and an empty
            // list gives an empty string.
            return string.Join(", ", names.ToArray());
        }

        #endregion
    }
}
