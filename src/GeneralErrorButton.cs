/*
 * Finds the object named errorSound at Start, then plays its ButtonClick sound on a mouse press or
 * a Click call.
 */
using UnityEngine;

public class GeneralErrorButton : MonoBehaviour {

	public GameObject errorButtonObject;
	public ButtonClick errorButtonClick;

	void Start () {
		errorButtonObject = GameObject.Find("errorSound");
		errorButtonClick = errorButtonObject.GetComponent<ButtonClick>();
	}
	
	void OnMouseDown () {
		errorButtonClick.ButtonPressed();
	}

	public void Click()
	{
		errorButtonClick.ButtonPressed();
	}
}
