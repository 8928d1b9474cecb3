/*
 * Boots the app. Awake fetches the shared App singleton, then Start requests the OutsideScene
 * level and hands this object's audio sources and analytics component to the shared game state.
 * Awake must run first, because every Start step reads App.GameState.
 */
using UnityEngine;
using Model;

public class AppInit : MonoBehaviour
{
	public AndroidBuildType CurrentAndroidBuildType;
	public AudioSource BackgroundMusic;
    public AudioSource ClickSound;
	public AudioSource BackSound;
	public AudioSource ErrorSound;
	public AudioSource CorrectSound;
    public GoogleAnalyticsV3 GoogleAnalytics;

	public App App { get; set; }

	void Start()
	{
		LoadFirstScene();
		LoadBackgroundMusic();
		LoadButtonSounds();
		LoadGoogleAnalytics();
	}

	void Awake()
	{
		// The singleton is fetched only when no App was assigned beforehand.
		if (App == null)
		{
			Debug.Log("AppInit -> No app instance found. Loading.");
            App = Unity3d.Wiki.Patterns.Singleton<Model.App>.Instance;
		}
	}

    public void LoadGoogleAnalytics()
    {
        App.GameState.GoogleAnalytics = GoogleAnalytics;
        // Keeps the analytics object alive across the scene load that LoadFirstScene requested.
        DontDestroyOnLoad(GoogleAnalytics);
        GoogleAnalytics.StartSession();
        App.GameState.LogGameDaysInstalled();
    }

	void LoadButtonSounds()
	{

        // Each slot is filled only when empty, so sounds already set on the game state are kept.
        if (App.GameState.ClickSound == null) { App.GameState.ClickSound = this.ClickSound; }
        if (App.GameState.BackSound == null) { App.GameState.BackSound = this.BackSound; }
        if (App.GameState.ErrorSound == null) { App.GameState.ErrorSound = this.ErrorSound; }
        if (App.GameState.CorrectSound == null) { App.GameState.CorrectSound = this.CorrectSound; }
	}

	void LoadBackgroundMusic()
	{
		Debug.Log("AppInit -> Loading Background Music");
		// Music is always assigned, then played or stopped according to the saved preference.
		App.GameState.BackgroundMusic = this.BackgroundMusic;        
		if(App.GameState.IsMusicPreference)
		{
			Debug.Log("AppInit -> Music is ON");
			App.GameState.BackgroundMusic.Play();
		}
		else
		{
			Debug.Log("AppInit -> Music is OFF");
            App.GameState.BackgroundMusic.Stop();
		}		
	}
	
	void LoadFirstScene()
	{
		Application.LoadLevel("OutsideScene");
	}

	// Update is called once per frame
	void Update()
	{
	}
}
