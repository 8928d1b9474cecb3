/*
 * List of levels with a star total, a filtered list of played levels and lookup by LevelType.
 */
using System.Collections.Generic;
using System.Linq;
using System;

using UnityEngine;

using System.Xml.Serialization;

namespace Model
{
    public class Levels : List<Level>
    {
        public Levels()
        {
            // Default Constructor
        }

        public int Stars
        {
            get
            {
                var stars = 0;
                foreach (var level in this)
                {
                    stars += level.Stars;
                }
                return stars;
            }
        }

        public Levels Played
        {
            get
            {
                var leves = new Levels();
                // Reading IsPlayed loads each level's flag from PlayerPrefs on first use.
                leves.AddRange(this.Where(x => x.IsPlayed == true));
                return leves;
            }
        }

        public bool IsAllPlayed
        {
            get
            {
                // An empty list counts as all played, since 0 equals 0.
                return this.Count == this.Played.Count;
            }
        }

        public Level Find(LevelType levelType)
        {
            // First level of that type, or null.
            return this.Where(x => x.Type == levelType).FirstOrDefault();
        }

    }
}
