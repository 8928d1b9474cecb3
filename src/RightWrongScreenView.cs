using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the right-or-wrong screen's buttons and formula label; it has no logic.
/// </summary>
public class RightWrongScreenView : MonoBehaviour
{
    public Button ButtonCorrect;
    public Button ButtonWrong;
    public Text LabelFormula;

    // Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}
}
