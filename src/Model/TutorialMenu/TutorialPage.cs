using System.Xml.Serialization;
using UnityEngine;

namespace Model.TutorialMenu
{
	/// <summary>
	/// Component with no behaviour of its own.
	/// </summary>
	public class TutorialPage : MonoBehaviour
	{
		public TutorialPage ()
		{
		}
		
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}
	}
}
