/*
 * Unity component that only stores a settable isButtonClickable flag.
 */
using UnityEngine;
using Unity3d.Wiki.Patterns;

namespace Model
{
	public class MenuButtonClick : MonoBehaviour
	{
		public MenuButtonClick ()
		{
		}

		public bool isButtonClickable { get; set; }
	}
}
