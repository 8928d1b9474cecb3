/*
 * Tracks whether the mouse is held down on this object, setting buttonDown on press and clearing
 * it on release.
 */
using UnityEngine;

public class GenericButton : MonoBehaviour
{

	public GenericButton ()
	{
	}

	public bool buttonDown { get; set; }

	// Use this for initialization
	void Start () {
		buttonDown = false;
	}

	void OnMouseDown(){
		buttonDown = true;
		Debug.Log("Button Down");
	}
	
	void OnMouseUp(){		
		buttonDown = false;
		Debug.Log("Button Up");
	}
}
