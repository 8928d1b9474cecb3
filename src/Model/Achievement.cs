/*
 * Plain data record pairing an AchievementType with the service Id used to unlock it, a reference
 * name and points.
 */
using System;

using UnityEngine;

namespace Model
{
    public class Achievement
    {

        public Achievement()
        {
            // Empty Constructor
        }

        public AchievementType Type { get; set; }

        public string Id { get; set; }

        public string ReferenceName { get; set; }

        public int Points { get; set; }
    }
}
