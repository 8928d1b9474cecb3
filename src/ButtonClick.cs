/*
 * Plays this object's required AudioSource on request and keeps the object alive across scene
 * loads.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class ButtonClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	public void ButtonPressed(){
		audio.Play();
		Debug.Log("click should happen");
	}

	public void PlaySound()
	{		
		audio.Play();
		Debug.Log ("ButttonClick -> Playing Sound");
	}
}
