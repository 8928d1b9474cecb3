/*
 * Finds the object named clickSound at Start, then plays its ButtonClick sound on a mouse press or
 * a Click call.
 */
using UnityEngine;

public class GeneralBackButton : MonoBehaviour {

	private GameObject backButtonObject;
	private ButtonClick backButtonClick;

	void Start () {
		backButtonObject = GameObject.Find("clickSound");
		backButtonClick = backButtonObject.GetComponent<ButtonClick>();
	}
	
	void OnMouseDown () {
		backButtonClick.ButtonPressed();
	}

	public void Click()
	{
		backButtonClick.ButtonPressed();
	}
}
