using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the odd-one-out picture buttons; it has no logic.
/// </summary>
public class OddOneOutScreenView : MonoBehaviour
{
    public Button[] PictureButtons;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
