using UnityEngine;

namespace Model
{
	namespace InAppPurchase
	{
		/// <summary>
		/// Holds an Inspector-set group object and name, with no behaviour of its own.
		/// </summary>
		public class MenuButton : MonoBehaviour
		{
			public GameObject Group;
			public string Name;
			
			// Use this for initialization
			void Start ()
			{
				
			}
			
			// Update is called once per frame
			void Update ()
			{
				
			}
		}
	}
}
