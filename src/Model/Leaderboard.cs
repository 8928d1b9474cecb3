/*
 * Plain data record linking a LeaderboardType to its service Id and a reference name.
 */
using System;

using UnityEngine;

namespace Model
{
    public class Leaderboard
    {
        public Leaderboard()
        {
            // Empty Constructor
        }
        public LeaderboardType Type { get; set; }

        public string Id { get; set; }

        public string ReferenceName { get; set; }
    }
}
