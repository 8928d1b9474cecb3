using UnityEngine;

public class ButtonSwitch : MonoBehaviour
{
	public int ImageStep = 0;
	public Material[] ImageSeq = new Material[1];
	
	public ButtonSwitch ()
	{
	}

	/// <summary>
	/// Each click moves to the next material in ImageSeq.
	/// </summary>
	void OnMouseDown()
	{
		ImageStep++;
		Debug.Log("ButtonSwitch -> ImageStep: " + ImageStep);
	}

	// Update is called once per frame
	void Update()
	{
		// The step goes back to 0 once it passes the last material.
		if (ImageStep >= ImageSeq.Length)
		{
			ImageStep = 0;
			Debug.Log("ButtonSwitch -> ImageStep: zero-ed");
		}

		renderer.material = ImageSeq[ImageStep];
	}
}
