/*
 * Developer-screen button handlers: Purchase plays a click and sets the purchased flag on both the
 * game state and its in-app purchase manager, while Reset plays a click and erases all
 * PlayerPrefs.
 */
using Model;
using Unity3d.Wiki.Patterns;
using UnityEngine;

public class DeveloperScreenView : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void Purchase()
    {
        Singleton<App>.Instance.GameState.PlayClickSound();
        Singleton<App>.Instance.GameState.IsPurchased = true;
        Singleton<App>.Instance.GameState.InAppPurchaseManager.IsPurchased = true;
    }

    public void Reset()
    {
        Singleton<App>.Instance.GameState.PlayClickSound();
        PlayerPrefs.DeleteAll();
    }
}
