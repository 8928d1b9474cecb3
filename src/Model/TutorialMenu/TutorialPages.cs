using System.Xml.Serialization;
using UnityEngine;

namespace Model.TutorialMenu
{
	/// <summary>
	/// Holds four page references, which are assigned in the editor.
	/// </summary>
	public class TutorialPages : MonoBehaviour
	{
		public TutorialPage Page1;
		public TutorialPage Page2;
		public TutorialPage Page3;
		public TutorialPage Page4;
		
		public TutorialPages ()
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
