using System;
using UnityEngine;
using Model;
using Unity3d.Wiki.Patterns;

/// <summary>
/// Survives scene loads and reads GameState fresh on every frame.
/// </summary>
public class MusicSource : MonoBehaviour
{
	public GameState GameState {
		get ;
		set ;
	}



	public MusicSource ()
	{
	}

	// Use this for initialization
	void Awake()
	{
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	// Update is called once per frame
	void Update()
	{
		GameState = App.Instance.GameState;

		if (GameState.CurrentGame.Type == GameType.OddOneOut){
			Debug.Log ("OddOneOut");
		}
	}
}
