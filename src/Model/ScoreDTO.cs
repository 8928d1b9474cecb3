using System;
using UnityEngine;

namespace Model
{

	/// <summary>
	/// DTO encapsulates low level data access to a Score
	/// NOTE: Data Access is done with IOS-Unity's PlayerPrefs
	/// </summary>
    public class ScoreDTO
    {

        /// <summary>
		/// The data key used by DTO to retrieve the achieved date from underlying persistence layer.
		/// The property is available so that callers may save to multiple DTO(s)
        /// </summary>
        public string AchievedId { get; set; }
		/// <summary>
		/// The data key used by DTO to retrieve data from underlying persistence layer.
		/// <see cref="AchievedId"/>
		/// </summary>
		/// <value>The value identifier.</value>
        public string ValueId { get; set; }
	
		/// <summary>
		/// Determines whether this instance is data complete.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance is data complete; otherwise, <c>false</c>.
		/// </returns>
        public bool IsDataComplete
        {
            get
            {
				// Both keys must exist. A half-written score is treated as absent.
				return PlayerPrefs.HasKey(AchievedId) && PlayerPrefs.HasKey(ValueId);
            }
        }
		

		/// <summary>
		/// Convenience method to load the underlying data source.
		/// </summary>
		public Score Load()
		{
            if (!IsDataComplete)
            {
                Debug.Log("ScoreDTO -> Data is not complete");
				return null;
            }

			DateTime? achieved = null;
			try
			{
                Debug.Log("ScoreDTO -> Attempting to load datetime info for score");
				// An unparseable date falls back to DateTime.MinValue instead of discarding the
				// score.
				achieved = Convert.ToDateTime(PlayerPrefs.GetString(AchievedId));
			}
			catch (Exception ex)
			{
                Debug.Log("ScoreDTO -> Problem retrieving datetime: " + ex.Message);	
				achieved = DateTime.MinValue;
			}

			int? scoreValue = null;
			try
			{
                Debug.Log("ScoreDTO -> Attempting to load VALUE for score");
				scoreValue = PlayerPrefs.GetInt(ValueId);
			}
			catch (Exception ex)
			{
                Debug.Log("Problem retrieving Score -> " + ex.Message);
                // An int read failure discards the whole score.
                return null;
			}

			var score = new Score() { Achieved = achieved.Value, Value = scoreValue.Value };

            Debug.Log("ScoreDTO -> " + score.ToString());
			return score;
		}


		/// <summary>
		/// World-il shorthand for saving data to underlying source. (Doesn't HAVE to save in the case of PlayerPrefs - see App for exit strategies).
		/// </summary>
		public void Save(Score score)
		{
			if (score == null)
			{
				Debug.Log ("ScoreDTO -> No score to save");
				return;
			}

            Debug.Log("Saving Score -> " + score.ToString());
			PlayerPrefs.SetInt(ValueId, score.Value);
			// Stored with DateTime.ToString and read back with Convert.ToDateTime. Both use the
			// current culture, so a change of culture between save and load can fail to parse.
			PlayerPrefs.SetString(AchievedId, score.Achieved.ToString());

			

		}

    }

}
