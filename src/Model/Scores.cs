using System.Collections.Generic;
using System;
using UnityEngine;
using System.Linq;

namespace Model
{
	/// <summary>
	/// Represents a collection os Scores. It is meant to be the place in the codebase
	/// that manages invariant state within the entire collection. All changes to score (Add/Remove)
	/// should be done here as well as highest/lowest checks, etc.
	/// </summary>
    public class Scores : List<Score>
    {
        public Scores()
        {
        }

        /// <summary>
        /// Gets the highest value of all Score instances within the collection.
        /// </summary>
        /// <value>The highest value.</value>
        public int HighestValue
        {
            get
            {
                return Highest.Value;
            }
        }

        /// <summary>
        /// Gets the highest Score within the collection.
        /// </summary>
        /// <value>The highest.</value>
        public Score Highest
        {
            get
            {
                Score score = null;
                // Relies on the descending order kept by Add, so index 0 is the highest. An empty
                // collection throws rather than returning null.
                switch (Count)
                {
                    case 1:
                        score = this[0];
                        break;
                    case 2:
                        score = this[0];
                        break;
                    case 3:
                        score = this[0];
                        break;
					default:
						throw new Exception("Invalid High Score");
                }

                return score;
            }
        }

		/// <summary>
        /// Gets the lowest value of all Score instances within the collection.
		/// </summary>
		/// <value>The lowest value.</value>
        public int LowestValue
        {
            get
            {
                return Lowest.Value;
            }
        }

		/// <summary>
		/// Gets the Score representing the lowest value within the collection.
		/// </summary>
		/// <value>The lowest.</value>
        public Score Lowest
        {
            get
            {
                Score score = null;
                // The last element is the lowest in the descending order. An empty collection
                // throws.
                switch (Count)
                {
                    case 1:
                        score = this[0];
                        break;
                    case 2:
                        score = this[1];
                        break;
                    case 3:
                        score = this[2];
                        break;
					default:
						throw new Exception("Invalid High Score");
                }

                return score;
            }
        }

		/// <summary>
		/// Convenience flag to deterime whether any new score sent by the caller is the lowest and should replace the current.
		/// </summary>
		/// <value><c>true</c> if this instance is lowest; otherwise, <c>false</c>.</value>
        public bool IsLowest
        {
            // Never returns false. It either returns true or throws when the collection is empty.
            get { return Lowest != null; }
        }

		/// <summary>
		/// Convenience flag to deterime whether any new score sent by the caller is the highest and should replace the current.
		/// </summary>
		/// <value><c>true</c> if this instance is highest; otherwise, <c>false</c>.</value>
        public bool IsHighest
        {
            get { return Highest != null; }
        }

		/// <summary>
		/// The max. The collection should represent top 3 scores. Saves on additional checking.
		/// </summary>
		/// <value><c>true</c> if this instance is maximum scores reached; otherwise, <c>false</c>.</value>
		public bool IsMaximumScoresReached
		{
			get { return Count == 3; }
		}


		/// <summary>
		/// Add the specified score.
		/// NOTE:> Automates Save() after each add operation
		/// </summary>
		/// <param name="score">Score.</param>
        public void Add(Score score)
        {
            // The first score skips sorting. Every path ends with Save, which writes to
            // PlayerPrefs.
            if (Count == 0)
            {
                base.Add(score);
            }
            else
            {
                if (IsMaximumScoresReached)
                {
                         
                    // With three kept scores, a new score replaces the lowest only when strictly
                    // greater. Ties and lower scores are dropped, although Sort and Save still
                    // run.
                    if (score.Value > Lowest.Value)
                    {
						RemoveAt(2);
                        base.Insert(2, score);
                    }
                }
                else
                {
                    base.Add(score);
                }

                // Restores descending order using Score.CompareTo.
                base.Sort();
            }
			
			Save();
        }

		/// <summary>
		/// The base keyt used to access the underlying data source (i.e. PlayerPrefs)
		/// </summary>
		/// <value>The base data key.</value>
        public string BaseDataKey { get; set; }

		/// <summary>
		/// Convenience method to load the underlying data source.
		/// </summary>
		/// <param name="baseDataKey">Base data key.</param>
		/// <param name="total">Total.</param>
		public static Scores Load(string baseDataKey, int total)
		{
            // Only the empty string is rejected here. A null key passes this check.
            if (baseDataKey == string.Empty)
            {
                Debug.LogError("Scores -> baseDataKey not defined correclty");
                throw new Exception("Scores -> baseDataKey not defined correclty");
            }

			Scores scoresCollection = new Scores();
			scoresCollection.BaseDataKey = baseDataKey;

			for (int i = 0; i < total; i++) // top 3 scoreboards - leaderboard
			{
				// Keys are base + "Scored" + i for the date and base + "Score" + i for the value.
				// For example, base "X" and i = 0 give "XScored0" and "XScore0". Save uses the
				// same scheme.
				ScoreDTO dto = new ScoreDTO() { 
                    AchievedId = baseDataKey + "Scored" + i.ToString(),
                    ValueId = baseDataKey + "Score" + i.ToString()
                };

				Score score = dto.Load ();
				if (score != null) 
				{
					// Add also calls Save, so loading rewrites PlayerPrefs on every entry that is
					// found.
					scoresCollection.Add (score);
				}
			}

			return scoresCollection;
		}

		/// <summary>
		/// World-il shorthand for saving data to underlying source. (Doesn't HAVE to save in the case of PlayerPrefs - see App for exit strategies).
		/// </summary>
        public void Save()
        {
            // Writes only indices 0..Count-1. Keys at higher indices left from earlier saves
            // remain in PlayerPrefs.
            for (int i = 0; i < Count; i++) // top 3 scoreboards - leaderboard
            {

                ScoreDTO dto = new ScoreDTO() { 
					AchievedId = BaseDataKey + "Scored" + i.ToString(),
					ValueId = BaseDataKey + "Score" + i.ToString()
                };

                dto.Save(this[i]);
            }

            // Flushes PlayerPrefs to disk immediately rather than waiting for the app to exit.
            PlayerPrefs.Save();
        }
		
		public override string ToString ()
		{
			List<string> scores = new List<string>();
			foreach (var score in this) 
			{
				scores.Add(score.ToString());
			}

			return string.Join(", ", scores.ToArray ());
		}

    }
}
