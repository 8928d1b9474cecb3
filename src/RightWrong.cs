using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using Model;
using Model.RightWrongGame;
using Unity3d.Wiki.Patterns;

/// <summary>
/// Player judges whether the shown formula is right or wrong. A correct answer adds 5. A wrong
/// answer or a session timeout takes off 5, so the score can go below zero: 0 becomes -5.
/// </summary>
public class RightWrong : MonoBehaviour, IGameView, IGameTime
{
	public Button ButtonCorrect;
	public Button ButtonWrong;
	public Text LabelFormula;
	public Button ButtonBack;
	public Text LabelTotalTime;
	public Text LabelScore;
	public Text LabelSessionTime;
    public AudioSource audio;

    public GameTimer Timer { get; set; }
    public bool Disabled { get; set; }
    public bool IsGameOver { get; set; }
	
	public RightWrongGame Context { get; set; }
	
	private GameState GameState { get; set; }
	
	/// <summary>
	/// The score lives in GameState.CurrentScore. Every set replaces it with a new Score stamped
	/// with the current time.
	/// </summary>
	public int Score {
		get {
			return this.GameState.CurrentScore.Value;
		}
		set {								
			Model.Score score = new Model.Score {Achieved = System.DateTime.Now, Value = value};
			this.GameState.CurrentScore = score;
		}
	}
	
	private void Start()
	{
		InitGame();
		// Context stays null when InitGame has sent the player to another scene.
		if (this.Context != null)
			StartGame();
	}

    public void BackButtonPressed()
    {
        // Ignores repeat presses once the level has been cancelled or ended.
        if (IsGameOver)
            return;

        this.GameState.PlayBackSound();

        IsGameOver = true;
        GameState.LogGameLevelCanceled();
        GameState.ShowInterstitialAd();
        GameState.ClearCurrentLevel();

        UnityEngine.Application.LoadLevel("MainMenus");
    }

    public void RightButtonPressed()
    {
        if (this.Disabled)
            return;

        // The Right button counts as correct only when AnswerGoal is Right. WrongButtonPressed
        // mirrors this.
        if (Context.AnswerGoal == RightWrongGame.AnswerType.Right)
        {
            StartCoroutine(ProcessAnswer(AnswerType.Correct));
        }
        else
        {
            StartCoroutine(ProcessAnswer(AnswerType.Wrong));
        }
    }

    public void WrongButtonPressed()
    {
        if (this.Disabled)
            return;

        if (Context.AnswerGoal == RightWrongGame.AnswerType.Wrong)
        {
            StartCoroutine(ProcessAnswer(AnswerType.Correct));
        }
        else
        {
            StartCoroutine(ProcessAnswer(AnswerType.Wrong));
        }
    }
	
	private void Update()
	{
		// Ticks before the Disabled check, so both clocks keep running through the 0.5 s answer
		// feedback.
		this.Timer.TickTime();
		
		// If disabled pause the game
        if (this.Disabled)
            return;
		
		// Check if player return to mainmenus canceling current level
		// If the player does, we don't save this level.
		this.GameState.CheckAndProcessBackButtonExit();        
	}
	
	public void InitGame()
	{
		// Stays disabled until StartGame. The early returns below leave it disabled while another
		// scene loads.
		Disabled = true;
		
		// Instantiate new timer
		Timer = new GameTimer();
		Timer.Tick += OnTick;
		Timer.GameTimeRunOut += OnGameTimeRunOut;
		Timer.SessionTimeRunOut += OnSessionTimeRunOut;
		
		// instantiate 'GameState' to the singleton's 'GameState' property
		// this is from a global 'App' Object instance.
		this.GameState = Singleton<Model.App>.Instance.GameState;

		if (GameState == null || this.GameState.CurrentGame == null)
		{
			UnityEngine.Application.LoadLevel("FirstRun");
			return;
		}
		
        if (GameState.CurrentLevel == null)
        {
            UnityEngine.Application.LoadLevel("MainMenus");
            return;
        }

        if(GameState.IsMusicPreference)
        {
            audio.Play();
        }

        this.Score = 0;
        this.LabelScore.color = Color.black;
        this.LabelScore.text = this.Score.ToString();

		// Instantiate Right/Wrong game handler using CurrentLevel Type
		// CurrentLevel is the selected game that the player will play.
		this.Context = new RightWrongGame (this.GameState.CurrentLevel.Type);		
	}
	
	public void StartGame()
	{		
		RestartGame();			
		Disabled = false;
	}
	
	public void RestartGame()
	{
		// Load the next session calculation for Right/Wrong problem.
		this.Context.LoadNextSession();
		LabelFormula.text = this.Context.ProblemFormula;
		
		Timer.ResetSession();		
	}
	
	public void EndGame(bool saveScore)
	{		
		// Unhooks the timer first so no tick or run-out event fires while the Scoring scene loads.
		Timer.Tick -= OnTick;
		Timer.GameTimeRunOut -= OnGameTimeRunOut;
        Timer.SessionTimeRunOut -= OnSessionTimeRunOut;

		// Save game data
		if (saveScore)
			this.GameState.AddCurrentScoreToCurrentLevel();

		UnityEngine.Application.LoadLevel("Scoring");				
	}
			
	/// <summary>
	/// Input and both buttons are off for the 0.5 s feedback pause, then the next problem loads and
	/// the colours reset.
	/// </summary>
	public IEnumerator ProcessAnswer(AnswerType answerType)
	{
		this.Disabled = true;
		this.LabelSessionTime.color = Color.white;
        this.ButtonCorrect.enabled = false;
        this.ButtonWrong.enabled = false;

		if (answerType == AnswerType.Correct)
		{
			ProcessCorrectAnswer();			
		}
		else {
			ProcessWrongAnswer();
		}

		yield return new WaitForSeconds(0.5f);
		
		this.LabelScore.color = Color.black;
		this.LabelSessionTime.color = Color.black;

		this.RestartGame();
		 
		this.Disabled = false;

        this.ButtonCorrect.enabled = true;
        this.ButtonWrong.enabled = true;
    }

	public void ProcessWrongAnswer ()
	{				
		GameState.PlayErrorSound();
		
		this.LabelScore.color = new Color(1, 0, 0);
		this.Score += -5;
		this.LabelScore.text = this.Score.ToString();
	}

	public void ProcessCorrectAnswer ()
	{				
		GameState.PlayCorrectSound();
		
		this.LabelScore.color = new Color(0, 1, 0);

		this.Score += 5;
		this.LabelScore.text = this.Score.ToString();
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
        // A timeout counts as a wrong answer and loads the next problem at once, without the
        // feedback pause; during an answer's pause it is ignored.
        if (this.Disabled)
            return;
        ProcessWrongAnswer();
        RestartGame();
    }
	
	public void OnResetSessionTime(object sender, TimeElapsedEventArgs e)
    {
    }	
}
