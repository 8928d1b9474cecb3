/*
 * Holds one game's type, title, levels and progress manager, and derives played state, stars and
 * total score from Levels. Levels must be assigned before those properties are read. The
 * first-play flag is read lazily from PlayerPrefs and cached, and writes go back to PlayerPrefs
 * only when the cached value changes.
 */
using UnityEngine;
using System;

namespace Model
{
    public class Game
    {
        /// <summary>
        /// This stays null until the flag is first read or written. It then caches the stored
        /// value, so later reads skip PlayerPrefs.
        /// </summary>
        private bool? _IsFirstTimeToPlay;

        public Game()
        {
        }

        public GameType Type { get; set; }

        public Levels Levels { get; set; }

        public string Title { get; set; }

        public Games Parent { get; set; }

		public LevelProgressManager ProgressManager {get; set; }

        public Levels LevelsPlayed
        {
            get
            {
                return Levels.Played;
            }
        }
		
		public bool IsFirstTimeToPlay {
			get
			{
				if(!_IsFirstTimeToPlay.HasValue)
				{
					// For a game of type StroopTest, the key is "StroopTestFirstTime".
					var gameFirstTimePrefKey = Type.ToString () + "FirstTime";               
					if(!PlayerPrefs.HasKey(gameFirstTimePrefKey))
					{
						// A missing key counts as a first play. Assigning through the setter also
						// stores 1, so the key exists on later reads.
						IsFirstTimeToPlay = true;
					}
					else
					{
						IsFirstTimeToPlay = PlayerPrefs.GetInt(gameFirstTimePrefKey) == 1;
					}					
				}
				return _IsFirstTimeToPlay.Value;
			}
			set
			{
				var gameFirstTimePrefKey = Type.ToString () + "FirstTime";  
				if (!_IsFirstTimeToPlay.HasValue){
					_IsFirstTimeToPlay = value;
                    PlayerPrefs.SetInt(gameFirstTimePrefKey, Convert.ToInt32(value));
                }
				else if(_IsFirstTimeToPlay.Value != value){
            		_IsFirstTimeToPlay = value;
                    PlayerPrefs.SetInt(gameFirstTimePrefKey, Convert.ToInt32(value));
				}
			}
		}

        public bool IsAllLevelsPlayed
        {
            get
            {
                return Levels.IsAllPlayed;
            }
        }

        public bool IsLevelPlayed
        {
            get
            {
                return LevelsPlayed.Count > 0;
            }
        }

        public int Stars
        {
            get
            {
                return Levels.Stars;
            }
        }

        public int OverallGameScore
        {
            get
            {
                int overallGameScore = 0;

                // Levels without a high score are skipped rather than counted as zero: scores of
                // 120 and 80 plus one unscored level total 200.
                foreach (var level in Levels)
                {
                    if(level.HighScore != null) overallGameScore += level.HighScore.Value;
                }

                return overallGameScore;
            }
        }

        public Level FindLevel(LevelType levelType)
        {
            return Levels.Find(levelType);
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
