using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the bigger-or-smaller screen's labels; it has no logic.
/// </summary>
public class BigSmallScreenView : MonoBehaviour
{
    public Text LabelProblem;
    public Text ButtonFormulaTop;
    public Text ButtonFormulaBottom;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
