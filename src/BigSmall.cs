/*
 * Runs a round of a two-formula comparison game: the player taps whichever formula, top or bottom,
 * matches the BIGGER or SMALLER goal. InitGame checks the shared game state, builds a
 * BigSmallViewModel for the current level and subscribes to its answer and timer events, and
 * Update advances the timer each frame. Each answer shows a coloured score for half a second while
 * input is Disabled, then RestartGame loads the next pair. When game time runs out, EndGame
 * removes the handlers and loads the Scoring scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using Model;
using Model.Formula;
using Model.BigSmallGame;

public class BigSmall : MonoBehaviour, IGameView, IGameTime
{

	public Text ButtonFormulaTop;
	public Text ButtonFormulaBottom;
	public Text LabelProblem;
	public Button BackButton;
	public Text LabelScore;
	public Text LabelTotalTime;
	public Text LabelSessionTime;
	public AudioSource audio;
	public bool IsGameOver;
	
	#region Interface Methods
	/// <summary>
	/// A session reset needs no view change, so this explicit implementation does nothing.
	/// </summary>
	void IGameTime.OnResetSessionTime(object sender, TimeElapsedEventArgs e)
	{
	}
	#endregion

	public GameState GameState { get; set; }
	public BigSmallViewModel Context { get; set; }

	void Start()
	{
		InitGame();
		// Context stays null when InitGame has sent the player to another scene.
		if (Context != null) { StartGame(); }
	}

	#region Interface Methods
	public void OnAnswerSelected(System.Object sender, AnswerSelectedEventArgs e)
	{
		if (e.IsCorrect)
		{
			StartCoroutine(ProcessAnswer(AnswerType.Correct));
		}
		else
		{
			StartCoroutine(ProcessAnswer(AnswerType.Wrong));
		}
	}
	#endregion

	public void TopFormulaClicked()
	{		
		// Disabled is true while an answer is being shown, so taps during that half second are
		// ignored.
		if (Disabled) { return;	}		
		Context.SelectTopFormula();
	}		

	public void BottomFormulaClicked()
	{
		if (Disabled) { return; }		
		Context.SelectBottomFormula();
	}

	public void BackButtonPressed()
	{
		// IsGameOver stops a second press from repeating the cancel log, the ad and the scene
		// load.
		if (!IsGameOver)
		{
			GameState.PlayClickSound();
			IsGameOver = true;
			GameState.LogGameLevelCanceled();
			GameState.ShowInterstitialAd();
			GameState.ClearCurrentLevel();
			Application.LoadLevel("MainMenus");
		}
	}
		
	void Update()
	{		
		if (Context == null) { return; }
        // The timer advances even while Disabled, so time keeps running during the answer
        // feedback.
        Context.Timer.TickTime();
		if (Disabled) { return; }		
		GameState.CheckAndProcessBackButtonExit();
	}

	public int Score
	{
		get
		{
			return Context.Score;
		}	
		set
		{
			Context.Score = value;		
		}	
	}

	public bool Disabled { get; set; }
		
	public void InitGame()
	{		
		IsGameOver = false;
		GameState = Unity3d.Wiki.Patterns.Singleton<Model.App>.Instance.GameState;
		// With no game the player goes to FirstRun, and with no level to MainMenus; Context then
		// stays null, which Start and Update check before using it.
		if(GameState == null || GameState.CurrentGame == null)
		{
			Application.LoadLevel("FirstRun");
			return;
		}
		
		if(GameState.CurrentLevel == null)
		{
			Application.LoadLevel("MainMenus");
			return;
		}
        
		if (GameState.IsMusicPreference) { this.audio.Play(); }		
		Context = new BigSmallViewModel(GameState, GameState.CurrentLevel.Type, true);
		LabelScore.color = Color.black;
		LabelScore.text = Score.ToString();
		// Every handler attached here is removed again in EndGame.
		Context.AnswerSelected += new EventHandler<AnswerSelectedEventArgs>(OnAnswerSelected);
		Context.Timer.Tick += new EventHandler<TimeElapsedEventArgs>(OnTick);
		Context.Timer.GameTimeRunOut += new EventHandler<TimeElapsedEventArgs>(OnGameTimeRunOut);
		Context.Timer.SessionTimeRunOut += new EventHandler<TimeElapsedEventArgs>(OnSessionTimeRunOut);
	}
		
	public void StartGame()
	{		
		RestartGame();		
	}
	
	public void RestartGame()
	{		
		Context.LoadNextSession();
			
		// The prompt text and colour follow the goal of the new pair: red for SMALLER, blue for
		// BIGGER.
		switch (Context.AnswerGoal)
		{
			case BigSmallViewModel.AnswerType.Smaller:
				LabelProblem.text = "SMALLER";
				LabelProblem.color = new Color(236f/255f, 30f/255f, 40f/255f);
				break;
			case BigSmallViewModel.AnswerType.Bigger:
				LabelProblem.text = "BIGGER";
				LabelProblem.color = new Color(68f/255f, 126f/255f, 191f/255f);
				break;
		}
	
		// Levels 1 and 2 hold two-operand formulas shown as "A op B", and Level 3 holds
		// three-operand formulas shown as "A op B op C"; any other level type leaves the button
		// text unchanged.
		if (GameState.CurrentLevel.Type == LevelType.Level1 || GameState.CurrentLevel.Type == LevelType.Level2)
		{
			I2VariableFormula topFormula = (I2VariableFormula)Context.FormulaTop;
			I2VariableFormula bottomFormula = (I2VariableFormula)Context.FormulaBottom;
			ButtonFormulaTop.text = string.Format("{0} {1} {2}", topFormula.A, topFormula.OperatorAB.ToShortString(), topFormula.B);
			ButtonFormulaBottom.text = string.Format("{0} {1} {2}", bottomFormula.A, bottomFormula.OperatorAB.ToShortString(), bottomFormula.B);
		}
		else if (GameState.CurrentLevel.Type == LevelType.Level3)
		{
			I3VariableFormula topFormula = (I3VariableFormula)Context.FormulaTop;
			I3VariableFormula bottomFormula = (I3VariableFormula)Context.FormulaBottom;
			ButtonFormulaTop.text = string.Format("{0} {1} {2} {3} {4}", topFormula.A, topFormula.OperatorAB.ToShortString(), topFormula.B, topFormula.OperatorBC.ToShortString(), topFormula.C.ToString());
			ButtonFormulaBottom.text = string.Format("{0} {1} {2} {3} {4}", bottomFormula.A, bottomFormula.OperatorAB.ToShortString(), bottomFormula.B, bottomFormula.OperatorBC.ToShortString(), bottomFormula.C.ToString());
		}
	}

	public void EndGame(bool saveScore)
	{
		Context.Timer.Tick -= OnTick;
		Context.Timer.GameTimeRunOut -= OnGameTimeRunOut;
		Context.Timer.SessionTimeRunOut -= OnSessionTimeRunOut;
		Context.AnswerSelected -= OnAnswerSelected;
		// The score is added to the level only when saveScore is true; the time-out path passes
		// false.
		if (saveScore) { GameState.AddCurrentScoreToCurrentLevel(); }
		Application.LoadLevel("Scoring");
	}

	public IEnumerator ProcessAnswer(AnswerType answerType)
	{
		// Disabled blocks taps and session time-outs until the next pair is loaded.
		Disabled = true;
		LabelSessionTime.color = Color.white;
		if (answerType == AnswerType.Correct) { ProcessCorrectAnswer(); }
		else { ProcessWrongAnswer(); }

		// The score stays red or green for 0.5 seconds before the colours reset and a new pair is
		// loaded.
		yield return new WaitForSeconds(0.5f);

		LabelScore.color = Color.black;
		LabelSessionTime.color = Color.black;
		RestartGame();
		Disabled = false;			
	}

	public void ProcessWrongAnswer()
	{
		GameState.PlayErrorSound();
		LabelScore.color = new Color(1f, 0, 0);
		LabelScore.text = Context.Score.ToString();			
	}
		
	public void ProcessCorrectAnswer()
	{
		GameState.PlayCorrectSound();				
		LabelScore.color = new Color(0, 1f, 0f);
		LabelScore.text = Context.Score.ToString();							
	}

	public void OnTick(object sender, TimeElapsedEventArgs e)
	{
		LabelTotalTime.text = Context.Timer.CurrentGameTimeFormatted;
		LabelSessionTime.text = Context.Timer.CurrentSessionTimeFormatted;
	}

	public void OnGameTimeRunOut(object sender, TimeElapsedEventArgs e)
	{
		// The standalone view model has already added the score to the level.
		EndGame(false);
	}

	public void OnSessionTimeRunOut(object sender, TimeElapsedEventArgs e)
	{
		// Skipped while an answer is being shown, because ProcessAnswer loads the next pair
		// itself. Otherwise a time-out counts as a wrong answer and a new pair loads at once, with
		// no half-second pause.
		if (Disabled) { return; }
		ProcessWrongAnswer();				
		RestartGame();
	}
}
