/*
 * A message popup that starts hidden. Show and Hide turn its whole GameObject on or off and log
 * the current message text, so Message must be assigned before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupView : MonoBehaviour
{
    public Text Message;
    public Image MessageIcon;
    public Sprite ImageWarning;
    public Sprite ImageLoading;
    public Sprite ImageCheck;

    // Use this for initialization
    void Start ()
    {
        Hide();
	}
	
	// Update is called once per frame
	void Update ()
    {	
	}

    public void Show()
    {
        Debug.Log("Showing popup -> " + Message.text);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        Debug.Log("Hiding popup -> " + Message.text);
        gameObject.SetActive(false);
    }
}
