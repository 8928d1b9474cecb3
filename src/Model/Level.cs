/*
 * One level of a game, whose played flag and scores are stored in PlayerPrefs under keys built
 * from the parent game's type and the level's type. Parent must therefore be set before IsPlayed
 * or Scores is read. Stars is limited to 0 to 3 and is recalculated from the high score by
 * RefreshStars.
 */
using System;

using UnityEngine;

using System.Xml.Serialization;

namespace Model
{
    public class Level
    {
        private bool? _IsPlayed; // Nullable
        private Scores _Scores;

        public Level()
        {
            // Empty constructor
        }

        private int _Stars { get; set; }

        public bool IsPlayed
        {
            get
            {
                if (!_IsPlayed.HasValue)
                {
                    // For a Level1 in a NearFarMatching game the key is
                    // "NearFarMatchingLevel1FirstTime"; a missing key means not played and is
                    // written as 0 on first read.
                    var key = Parent.Type + Type.ToString() + "FirstTime";
                    if (!PlayerPrefs.HasKey(key))
                    {
                        IsPlayed = false;
                    }
                    else
                    {
                        IsPlayed = PlayerPrefs.GetInt(key) == 1;
                    }
                }
                return _IsPlayed.Value;
            }
            set
            {
                var key = Parent.Type + Type.ToString() + "FirstTime";
                // Writes only on the first assignment or when the value changes.
                if (!_IsPlayed.HasValue)
                {
                    _IsPlayed = value;                    
                    PlayerPrefs.SetInt(key, Convert.ToInt32(value));
                }
                else if (_IsPlayed != null && _IsPlayed.Value != value)
                {
                    _IsPlayed = value;                    
                    PlayerPrefs.SetInt(key, Convert.ToInt32(value));
                }
            }
        }

        public Scores Scores
        {
            get
            {
                // Loaded once per instance through Scores.Load, with the key built like IsPlayed's
                // but without the FirstTime suffix.
                if (_Scores != null) return _Scores;
                var key = Parent.Type + Type.ToString();
                Scores = Scores.Load(key, 3);
                return _Scores;
            }
            set
            {
                _Scores = value;
            }
        }

        public LevelType Type { get; set; }

        public string Title { get; set; }

        public Game Parent { get; set; }

        public int Stars
        {
            get
            {
                return _Stars;
            }
            set
            {
                // Rejects anything outside 0 to 3, so a star rule returning 4 makes RefreshStars
                // throw ArgumentOutOfRangeException.
                if (value < 0 || value > 3)
                    throw new ArgumentOutOfRangeException("Invalid number of stars");

                _Stars = value;
            }
        }

        public bool IsScores
        {
            get
            {
                return Scores != null && Scores.Count > 0;
            }
        }

        public Score HighScore
        {
            get
            {
                // Null when there are no scores, and RefreshStars passes that null on to the star
                // rules.
                if (!IsScores)
                    return null;

                return Scores.Highest;
            }
        }

        public void SortScores()
        {
            Scores.Sort();
        }

        public override string ToString()
        {
            return Title;
        }

        public void RefreshStars(StarRules rules)
        {
            Stars = rules.CalculateStars(Parent.Type, Type, HighScore);
        }
    }
}
