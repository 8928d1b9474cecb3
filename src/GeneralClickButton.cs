/*
 * Finds the object named clickSound at Start, then plays its ButtonClick sound on a mouse press or
 * a Click call.
 */
using UnityEngine;

public class GeneralClickButton : MonoBehaviour
{
    private GameObject buttonObject;
    private ButtonClick buttonClick;

    void Start()
    {
        buttonObject = GameObject.Find("clickSound");
        buttonClick = buttonObject.GetComponent<ButtonClick>();
    }

    void OnMouseDown()
    {
        buttonClick.ButtonPressed();
    }

	public void Click()
	{
		buttonClick.ButtonPressed();
	}
}
