/*
 * One rule from the star-rules XML: the minimum score that earns a number of stars in a given game
 * type and level.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace Model
{
	public class StarRule
	{
		public StarRule(){}

		[XmlAttribute("GameType")]
		public GameType GameType {get; set;}
		[XmlAttribute("LevelType")]
		public LevelType LevelType {get; set;}
		[XmlAttribute("Stars")]
		public int Stars {get; set;}
		[XmlAttribute("MinimumScoreValue")]
		public int MinimumScoreValue {get; set;}
	}
}
