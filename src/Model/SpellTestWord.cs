/*
 * Holds one word from the word-list XML, read from the attribute v.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace Model
{
	public class SpellTestWord
	{
		public SpellTestWord()
		{
		}

		[XmlAttribute("v")]
		public string Text { get; set; }
	}
}
