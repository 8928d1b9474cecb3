/*
 * Loads star rules from an XML resource and turns a score into a star count for a game type and
 * level.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Model
{
	[XmlRoot("StarRules")]
	public class StarRules
	{
		public StarRules(){}

		[XmlArray("Rules")]
		[XmlArrayItem("Rule")]
		public StarRule[] RuleDefinitions { get; set; }
		
		public StarRule Find(GameType gameType, LevelType levelType, int numberOfStars)
		{
			// Gives null when no rule matches all three values; if several match, the first in
			// file order wins.
			StarRule rule = RuleDefinitions
				.Where(x => x.GameType == gameType && x.LevelType == levelType && x.Stars == numberOfStars)
				.FirstOrDefault();

			return rule;
		}
		
		public static StarRules Load(string path)
		{
			Debug.Log ("Attempting to load StarRules");
			StarRules rules = null;
			try
			{
				// If the resource is missing or the XML does not parse, the exception is caught
				// and null is returned.
				TextAsset asset = (TextAsset)Resources.Load(path);
				XmlSerializer deserializer = new XmlSerializer( typeof( StarRules ) );
				rules = deserializer.Deserialize( new StringReader( asset.text ) ) as StarRules;
				
				if (rules.IsValid)
				{
				}
				else
				{
					Debug.LogError ("Rules are INVALID");
					throw new Exception("Rules are INVALID");
				}
			}
			catch (Exception)
			{
				Debug.Log ("Failed to load StarRules");
			}
			
			return rules;
		}
		
		public bool IsValid
		{
			get
			{
				return true;
			}
		}

		public int CalculateStars(GameType gameType, LevelType levelType, Score score)
		{
			if (score == null) { return 0; }

			// Takes every rule for this game and level whose minimum the score reaches and returns
			// the highest Stars. For example, rules of 1 star at 10, 2 at 20 and 3 at 30 with a
			// score of 25 give 2. A null score, or a score that reaches no minimum, gives 0.
			List<StarRule> matchedRules = RuleDefinitions
				.Where(x => x.GameType == gameType && x.LevelType == levelType)
				.Where(x => x.MinimumScoreValue <= score.Value).ToList();

			if (matchedRules == null) { return 0; }
			if (matchedRules.Count == 0) { return 0; }

			int stars = 0;
			StarRule finalStarRule = null;
			foreach(StarRule rule in matchedRules)
			{
				if (rule.Stars > stars)
				{
					stars = rule.Stars;
					finalStarRule = rule;
				}
			}

			return stars;
		}
	}
}
