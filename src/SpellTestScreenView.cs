using System;
using Model;
using Unity3d.Wiki.Patterns;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View for the spell test scene.  Contains references to the GUI in the view and could be used
/// to create bindings between the controller and the model.
/// </summary>
public class SpellTestScreenView : MonoBehaviour 
{
    #region Inspector Variables

    /// <summary>
    /// Gets or sets the label word.  Text GUI that can be controlled by the controller.
    /// </summary>
    /// <value>The label word.</value>
    public Text LabelWord;

    /// <summary>
    /// Gets or sets the blank letters.  Blank Image GUIs that the user can drag letters into.  Can be controlled by the controller.
    /// </summary>
    /// <value>The blank letters.</value>
    public Image[] BlankLetters;

    /// <summary>
    /// Gets or sets the answer letters.  Text containing the answer letters for the word.  Can be controlled by the controller.
    /// </summary>
    /// <value>The answer letters.</value>
    public Text[] AnswerLetters;

    /// <summary>
    /// Gets or sets the jumbled letters.  Array of text containing all the letters available for the user to use.
    /// </summary>
    /// <value>The jumbled letters.</value>
    public Text[] JumbledLetters;
    #endregion

	/// <summary>
    /// Start this instance.  Place holder for any future functionlity.
    /// </summary>
	void Start () 
    {
	
	}
	
	/// <summary>
    /// Update this instance.  Place holder for any future functionlity.
    /// </summary>
	void Update () 
    {
	
	}
}
