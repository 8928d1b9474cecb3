/*
 * Runs the odd-one-out screen: nine picture buttons, one of which (Context.UniqueGridIndex) is the
 * odd one, with a 31-second game clock and a shorter per-question clock set by level. Start calls
 * InitGame, which may switch scenes, and then StartGame loads the first grid and enables input.
 * Each click or session timeout goes through ProcessAnswer, which adds or takes 5 points, shows
 * feedback for half a second and loads the next grid. When the game clock runs out, the score is
 * saved and the Scoring scene opens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Model;
using System.Collections;
using Model.OddOneOutGame;
using Unity3d.Wiki.Patterns;

public class OddOneOut : MonoBehaviour, IGameView, IGameTime
{
	public Button[] PictureButtons;
	public Button ButtonBack;
	public Text LabelTotalTime;
	public Text LabelScore;
	public Text LabelSessionTime;
	public AudioSource audio;
	
	public OddOneOut ()
	{
	}

	public GameTimer Timer { get; set; }

	public bool IsGameOver { get; set; }

	public float SessionTime 
	{
		get
		{
			// Seconds per question: 9, 7 and 5 for levels 1 to 3, and 8 for any other level.
			float time = 8;
			
			switch (App.Instance.GameState.CurrentLevel.Type)
			{
			case LevelType.Level1:
				time = 9;
				break;
			case LevelType.Level2:
				time = 7;
				break;
			case LevelType.Level3:
				time = 5;
				break;
			default:
				Debug.Log("OddOneOut -> Invalid Level Type");
				break;
			}

			return time;
		}
	}

	public int Score 
	{ 
		get
		{
			return GameState.CurrentScore.Value;
		}
		set
		{
			// Each assignment stores a new Score stamped with the current time, so Score += 5
			// reads the value and replaces the whole object. The value can drop below zero: 0
			// becomes -5 after a wrong answer.
			Score score = new Score{ Achieved = DateTime.Now, Value = value };
			GameState.CurrentScore = score;
		}
	}

	public bool Disabled { get; set; }

	public OddOneOutGame Context { get; set; }

	public GameState GameState { get; set; }

	// Use this for initialization
	void Start()
	{
		InitGame();
		// Context stays null when InitGame has sent the player to another scene.
		if (Context != null) { StartGame(); }
	}

	public void AnswerChoiceSelected(int answerIndex)
	{
		if (Disabled) { return; }

		if (Context.UniqueGridIndex == answerIndex)
		{
			StartCoroutine(	ProcessAnswer(AnswerType.Correct) );
		}
		else 
		{
			StartCoroutine(	ProcessAnswer(AnswerType.Wrong) );
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (Context == null) { return; }
		// The timer keeps ticking while input is disabled during the feedback pause; only the
		// back-button check is skipped then.
		Timer.TickTime();
		if (Disabled) { return; }
		GameState.CheckAndProcessBackButtonExit();
	}

	public void InitGame()
	{
		Disabled = true;
		IsGameOver = false;
		
		GameState = App.Instance.GameState;
		
		// Returning here leaves Context null, so Update does nothing in this scene.
		if (GameState==null || GameState.CurrentGame==null){
			Application.LoadLevel("FirstRun");
			return;
		}
		else if (GameState.CurrentLevel==null){
			Application.LoadLevel("MainMenus");
			return;
		}
		if(GameState.IsMusicPreference){
			audio.Play(); 
		}
		// 31 seconds for the whole game; each session's length comes from the current level.
		Timer = new GameTimer(31f, SessionTime);
		Timer.Tick += OnTick;
		Timer.GameTimeRunOut += OnGameTimeRunOut;
		Timer.SessionTimeRunOut += OnSessionTimeRunOut;

		Score = 0;
		LabelScore.color = Color.black;
		LabelScore.text = Score.ToString();

		Context = new OddOneOutGame();
	}

	public void StartGame()
	{
		RestartGame();
		Disabled = false;
	}

	public void BackButtonPressed()
	{
		if (!IsGameOver)
		{
			GameState.PlayBackSound();
			IsGameOver = true;
			GameState.LogGameLevelCanceled();
			GameState.ShowInterstitialAd();
			GameState.ClearCurrentLevel();

			Application.LoadLevel("MainMenus");
		}
	}

	public void RestartGame()
	{
		Context.LoadNextSession();
		
		// load answers into buttons
		for (int buttonIndex=0; buttonIndex < 9; buttonIndex++)
		{
			// Needs at least nine buttons and nine grid sprites; button i shows Context.Grid[i],
			// which is the index compared with UniqueGridIndex.
			PictureButtons[buttonIndex].GetComponentInParent<Image>().sprite = Context.Grid[buttonIndex];
		}

		Timer.ResetSession();
	}
	
	public void EndGame(bool saveScore)
	{
		// Unsubscribing first stops timer events from calling back into this view after the scene
		// changes.
		Timer.Tick -= OnTick;
		Timer.GameTimeRunOut -= OnGameTimeRunOut;
		Timer.SessionTimeRunOut -= OnSessionTimeRunOut;

		if (saveScore)
		{
			GameState.AddCurrentScoreToCurrentLevel();
		}
		Application.LoadLevel("Scoring");
	}

	public IEnumerator ProcessAnswer(AnswerType answerType)
	{
		// While one answer is being processed, this check stops another answer, from a click or a
		// session timeout, from being scored; the flag stays set through the half-second pause.
		if (!Disabled)
		{
			Disabled = true;
			LabelSessionTime.color = Color.white;
			foreach(Button button in PictureButtons)
			{
				button.enabled = false;
			}

			if (answerType == AnswerType.Correct) { ProcessCorrectAnswer(); }
			else { ProcessWrongAnswer(); }
			
			yield return new WaitForSeconds(.5f);
			LabelScore.color = Color.black;
			LabelSessionTime.color = Color.black;
			RestartGame();
			Disabled = false;
			
			foreach(Button button in PictureButtons)
			{
				button.enabled = true;
				button.GetComponentInParent<Outline>().effectColor = Color.black;
			}
		}
	}

	public void ProcessWrongAnswer()
	{
		// highlight the correct answer in Green
		// anything that wasn't the correct answer is highlighted red
		for(int buttonIndex=0; buttonIndex < 9; buttonIndex++)
		{
			Button button = PictureButtons[buttonIndex];
			if (buttonIndex == Context.UniqueGridIndex) { button.GetComponentInParent<Outline>().effectColor = new Color(0,1,0); }
			else { button.GetComponentInParent<Outline>().effectColor = new Color(1,0,0); }
		}
		GameState.PlayErrorSound();

		LabelScore.color = new Color(1,0,0);
		Score += -5;
		LabelScore.text = Score.ToString();
	}

	public void ProcessCorrectAnswer()
	{
		foreach(Button button in PictureButtons)
		{
			button.GetComponentInParent<Outline>().effectColor = new Color(0,1,0);
		}
		GameState.PlayCorrectSound();


		LabelScore.color = new Color(0,1,0);
		Score += 5;
		LabelScore.text = Score.ToString();
	}

	public void OnTick(object sender, TimeElapsedEventArgs e)
	{
		LabelTotalTime.text = Timer.CurrentGameTimeFormatted;
		LabelSessionTime.text = Timer.CurrentSessionTimeFormatted;
	}
	
	public void OnGameTimeRunOut(object sender, TimeElapsedEventArgs e)
	{
        EndGame(true);
	}
	
	public void OnSessionTimeRunOut(object sender, TimeElapsedEventArgs e)
	{
		// A session timeout counts as a wrong answer.
		StartCoroutine(ProcessAnswer(AnswerType.Wrong));
	}
	
	public void OnResetSessionTime(object sender, TimeElapsedEventArgs e)
	{
	}
}
