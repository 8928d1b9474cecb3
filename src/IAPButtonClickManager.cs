/*
 * On a mouse press, plays the MainClick clip once at full volume, but only when the shared game
 * state reports in-app purchase capability. The result is recorded in the inherited
 * isButtonClickable flag.
 */
using UnityEngine;
using Model;
using Unity3d.Wiki.Patterns;

[RequireComponent (typeof (AudioSource))]
public class IAPButtonClickManager : MenuButtonClick {

	public AudioClip MainClick;
    public GameState GameState { get; set; }
	
	void Start () 
	{
        GameState = Singleton<App>.Instance.GameState;
	}

	void OnMouseDown()
	{
		if (GameState.Capabilities.IsInAppPurchaseCapable == true)
		{
            isButtonClickable= true;
			
            if (isButtonClickable == true) 
			{
				audio.PlayOneShot (MainClick, 1.0F);
			}
			else 
			{
				Debug.Log("noSound");
			}
		}
		else
		{
            isButtonClickable = false;
		}
		
    }
}
