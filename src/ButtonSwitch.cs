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
		renderer.material = ImageSeq[ImageStep];

		// The step goes back to 0 once it passes half the array length.
		if (ImageStep > (ImageSeq.Length / 2))
		{
			ImageStep = 0;
			Debug.Log("ButtonSwitch -> ImageStep: zero-ed");
		}
	}
}
