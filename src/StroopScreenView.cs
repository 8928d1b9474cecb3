using UnityEngine;
using UnityEngine.UI;

public class StroopScreenView : MonoBehaviour {
	/// <summary>
	/// Sprites are looked up by name, which must equal the answer colour's enum name.
	/// </summary>
	public Sprite[] Dots;
	public Sprite GameTypeColor;
	public Sprite GameTypeWord;

	public Button ButtonAnswerChoice1;
	public Button ButtonAnswerChoice2;
	public Button ButtonAnswerChoice3;
	public Text LabelQuestion;
	public Image ImageGameType;

	// Use this for initialization
	void Start () {}

	// Update is called once per frame
	void Update () {}

}
