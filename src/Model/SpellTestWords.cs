/*
 * Loads the spelling word list from an XML resource and returns the words of a given length.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
using System.Linq;

namespace Model
{
	[XmlRoot("SpellTestWords")]
	public class SpellTestWords
	{
		[XmlArray("Words")]
		[XmlArrayItem("w")]
		public SpellTestWord[] Words { get; set; }

		public List<string> Find(int length)
		{
			// Length is counted after trimming, so " cat " counts as 3 letters.
			return Words
				.Where(x => x.Text.Trim().Length == length)
				.Select (x => x.Text).ToList();
		}

		public static SpellTestWords Load(string path)
		{
			Debug.Log ("Attempting to load words");
			// Any failure, such as a missing resource, malformed XML or a word without text, is
			// caught and gives null, so callers must check the result.
			SpellTestWords rules = null;
			try
			{
				TextAsset asset = (TextAsset)Resources.Load(path);
				XmlSerializer deserializer = new XmlSerializer( typeof( SpellTestWords ) );
				rules = deserializer.Deserialize( new StringReader( asset.text ) ) as SpellTestWords;

				foreach(SpellTestWord word in rules.Words)
				{
					word.Text = word.Text.Trim();
				}
			}
			catch (Exception)
			{
				Debug.Log ("Failed to load words");
				rules = null;
			}
			
			return rules;
		}
	}
}
