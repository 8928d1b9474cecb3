/*
 * Runs one panel of a brain-training screen that keeps dealing random mini-games (bigger or
 * smaller, right or wrong, odd one out, spelling, Stroop) and scoring each answer. Start calls
 * InitGame, which builds a GameTimer, hooks its events and takes the shared
 * App.Instance.GameState, and then RestartGame, which picks a game and level at random, fills the
 * matching screen view and shows only that panel. Button handlers and timer events all go through
 * the ProcessAnswer coroutine. It locks input through Disabled, shows feedback, changes the shared
 * score or the parent's lives, pauses, then deals the next game. The Disabled flag and
 * IsCurrentlyProcessingAnswer are the shared state that stop a second answer from being handled
 * while one is in flight.
 */
using Model;
using Model.BigSmallGame;
using Model.Formula;
using Model.OddOneOutGame;
using Model.RightWrongGame;
using Model.SpellingGame;
using Model.StroopGame;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Unity3d.Wiki.Patterns;

public class SplitBrainPanels : MonoBehaviour, IGameView, IGameTime
{
	public SplitBrain Parent;
	public Text LabelSessionTime;

	/// <summary>
	/// Tint for this object's own Image overlay after an answer; CorrectColor and WrongColor below
	/// are used for outlines, letters and the score label instead.
	/// </summary>
	public Color CorrectPanelColor;
	public Color WrongPanelColor;
	public Text LabelScore;

	private bool _Disabled;

	public BigSmallScreenView BigSmallPanel;
	public OddOneOutScreenView OddOneOutPanel;
	public RightWrongScreenView RightWrongPanel;
	public SpellTestScreenView SpellTestPanel;
	public StroopScreenView StroopPanel;

	/// <summary>
	/// Input gate: every answer handler returns at once while this is true, and RestartGame and
	/// ProcessAnswer hold it true while they rebuild the screen.
	/// </summary>
	public bool Disabled
	{
		get{ return _Disabled; }
		set
		{
			_Disabled = value;
			Debug.Log (this.name + " DISABLED STATE: " + _Disabled);
		}
	}

	//stats
	public GameType CurrentGameType { get; set; }

	//games
	public IGameModel CurrentGame { get; set; }
	/// <summary>
	/// Each typed accessor casts CurrentGame and throws InvalidCastException if another game type
	/// is current, so use only the one matching CurrentGameType.
	/// </summary>
	public RightWrongGame CurrentRightWrongGame {
		get { return (RightWrongGame) CurrentGame; }
	}
	public OddOneOutGame CurrentOddOneOutGame {
		get { return (OddOneOutGame) CurrentGame; }
	}
	public BigSmallViewModel CurrentBigSmallGame {
		get { return (BigSmallViewModel) CurrentGame; }
	}
	public SpellingGame CurrentSpellTestGame {
		get { return (SpellingGame ) CurrentGame; }
	}
	public StroopGame CurrentStroopGame {
		get { return (StroopGame ) CurrentGame; }
	}

	//timers
	public GameTimer Timer { get; set; }

	//session states 


	public bool IsCurrentlyProcessingAnswer;
	public bool IsGameOver { get; set; }

	private GameState GameState { get; set;  }
	public Color CorrectColor = new Color(0,1,0);
	public Color WrongColor = new Color(1,0,0);
	public Color SpellTestAnswerColor = new Color (0f, 0.64705884f, 0.7411765f);
	private BigSmallViewModel KeepAliveBigSmallGame {get;set;}
	/// <summary>
	/// Reads and writes the shared GameState, so InitGame must have run first; each set replaces
	/// the whole Score object and stamps it with the current time.
	/// </summary>
	public int Score {
		get{ return GameState.CurrentScore.Value; }
		set {
			Score S = new Score (){ Achieved = DateTime.Now, Value = value };
			GameState.CurrentScore = S;
		}
	}
	void Start ()
	{
		Debug.Log (this.name + " -> Start()");

		InitGame ();
		StartGame ();
	}

	void Update ()
	{
		// The timer advances every frame, even while Disabled, so the session countdown keeps
		// running during the answer pause.
		Timer.TickTime ();
		if (Disabled)
			return;
	}

	public void InitGame ()
	{
		Debug.Log (this.name + " -> InitGame()");
		// Every session gets a 10 limit; when it runs out, OnSessionTimeRunOut counts the round as
		// a wrong answer.
		Timer = new GameTimer (maximumGameTime: 86400, maximumSessionTime: 10);
		Timer.Tick += OnTick;
		Timer.SessionTimeRunOut += OnSessionTimeRunOut;

		GameState = App.Instance.GameState;
	}

	public void StartGame ()
	{
		Debug.Log (this.name + " -> StartGame()");
		RestartGame ();
	}

	public void HideGamePanels ()
	{
		Debug.Log (this.name + " -> HideGamePanels()");
		BigSmallPanel.gameObject.SetActive (false);
		OddOneOutPanel.gameObject.SetActive (false);
		RightWrongPanel.gameObject.SetActive (false);
		SpellTestPanel.gameObject.SetActive (false);
		StroopPanel.gameObject.SetActive (false);
	}

	public void RestartGame ()
	{
		Debug.Log (this.name + " -> RestartGame()");
		Disabled = true;
		// Range with int arguments excludes the maximum, so g is 0 to 4, one value per game case
		// below, and l is 1 to 3, cast to a level.
		int g = UnityEngine.Random.Range (0, 5);
		int l = UnityEngine.Random.Range (1, 4);

		LevelType lt = (LevelType)l;
		CurrentGameType = (GameType)g;

		Debug.Log (this.name + " -> Game Selected -> " + CurrentGameType.ToString ());
		HideGamePanels ();

		// Alpha is 0, so the feedback overlay left by the last answer goes fully transparent.
		this.GetComponent<Image> ().color = new Color (1, 0, 0, 0);
		switch (CurrentGameType) {
		case GameType.BiggerOrSmaller:
			//BIGGER
			//SMALLER
			CurrentGame = new BigSmallViewModel (GameState, lt, false);
			CurrentBigSmallGame.AnswerSelected += BigSmallOnAnswerSelected;
			CurrentBigSmallGame.LoadNextSession ();

			switch (CurrentBigSmallGame.AnswerGoal) {
			case BigSmallViewModel.AnswerType.Smaller:
				BigSmallPanel.LabelProblem.text = "SMALLER";
				BigSmallPanel.LabelProblem.color = new Color (0.9254902f, 0.11764706f, 0.15686275f);
				break;
			case BigSmallViewModel.AnswerType.Bigger:
				BigSmallPanel.LabelProblem.text = "BIGGER";
				BigSmallPanel.LabelProblem.color = new Color (0.26666668f, 0.49411765f, 0.7490196f);
				break;
			}
			// Levels 1 and 2 show "A op B"; level 3 adds a third operand, "A op B op C"; the casts
			// rely on the model having built formulas of the matching shape.
			if (lt == LevelType.Level1 || lt == LevelType.Level2) {
				//SHOW 2 VARIABLE FORMULA - FORMULA
				I2VariableFormula tf = (I2VariableFormula)CurrentBigSmallGame.FormulaTop;
				I2VariableFormula bf = (I2VariableFormula)CurrentBigSmallGame.FormulaBottom;
				BigSmallPanel.ButtonFormulaTop.text = string.Format ("{0} {1} {2}", tf.A, tf.OperatorAB.ToShortString (), tf.B);
				BigSmallPanel.ButtonFormulaBottom.text = string.Format ("{0} {1} {2}", bf.A, bf.OperatorAB.ToShortString (), bf.B);
			} else if (lt == LevelType.Level3) {
				//SHOW 3 VARIABLE FORMULA - FORMULA
				I3VariableFormula tf = (I3VariableFormula)CurrentBigSmallGame.FormulaTop;
				I3VariableFormula bf = (I3VariableFormula)CurrentBigSmallGame.FormulaBottom;
				BigSmallPanel.ButtonFormulaTop.text = string.Format ("{0} {1} {2} {3} {4}", tf.A, tf.OperatorAB.ToShortString (), tf.B, tf.OperatorBC.ToShortString (), tf.C.ToString ());
				BigSmallPanel.ButtonFormulaBottom.text = string.Format ("{0} {1} {2} {3} {4}", bf.A, bf.OperatorAB.ToShortString (), bf.B, bf.OperatorBC.ToShortString (), bf.C.ToString ());
			}

			BigSmallPanel.gameObject.SetActive (true);
			break;
		case GameType.RightOrWrong:
			//IMAGE 2 OR 3 FORMULA
			//RIGHT
			//WRONG
			CurrentGame = new RightWrongGame ((LevelType)l);
			CurrentRightWrongGame.LoadNextSession ();
			// Spaces are stripped, so "3 + 4 = 7" is shown as "3+4=7".
			RightWrongPanel.LabelFormula.text = CurrentRightWrongGame.ProblemFormula.Replace (" ", string.Empty);
			RightWrongPanel.gameObject.SetActive (true);
			break;
		case GameType.OddOneOut:
			//FIND THE ODD ONE OUT
			CurrentGame = new OddOneOutGame ();
			CurrentOddOneOutGame.LoadNextSession ();
			OddOneOutPanel.gameObject.SetActive (true);
			// Assumes at least nine grid sprites and nine picture buttons; each sprite goes on the
			// Image found from the button upward.
			for (int i = 0; i < 9; i++) {
				OddOneOutPanel.PictureButtons [i].GetComponentInParent<Image> ().sprite = CurrentOddOneOutGame.Grid [i];
			}
			break;
		case GameType.SpellTest:
			//NAME THE IMAGE
			Debug.Log (this.name + " -> SpellTest -> START -> defining game and updating panel");
			// Gives 1 to 3, cast to the spelling variant.
			int sg = UnityEngine.Random.Range (1, 4);
			SpellingGameType sgt = (SpellingGameType)sg;
			CurrentGame = new SpellingGame (sgt);
			CurrentSpellTestGame.Restart ();
			// Order matters: the word label is filled and made visible, the answer slots are
			// blanked to white, then the jumbled letters are written in black. ShowWord runs while
			// the panel is still hidden, so activeInHierarchy is false and the label is forced
			// active.
			RefreshWord ();
			ShowWord ();
			ClearAnswerLetters ();
			SetJumbledLetters ();
			Debug.Log (this.name + " -> SpellTest -> DONE -> defining game and updating panel");
			SpellTestPanel.gameObject.SetActive (true);
			break;
		case GameType.StroopTest:
			//FIND THE COLOR
			CurrentGame = new StroopGame (StroopGameType.Mix);
			StroopPanel.gameObject.SetActive (true);
			// Called both before and after Restart, so the type icon matches the game's Type at
			// each point.
			UpdateGameTypeImage ();
			CurrentStroopGame.Restart ();
			UpdateGameTypeImage ();
			StroopPanel.LabelQuestion.color = StroopGame.ConvertStroopColorToRGB (CurrentStroopGame.QuestionColor);
			StroopPanel.LabelQuestion.text = CurrentStroopGame.QuestionWord.ToString ().ToUpper ();

			// Each choice's sprite is the entry in Dots whose name equals the choice's text; First
			// throws if no sprite has that name.
			StroopPanel.ButtonAnswerChoice1.image.sprite = StroopPanel.Dots.Where (x => x.name == CurrentStroopGame.AnswerChoices [0].ToString ()).First ();
			StroopPanel.ButtonAnswerChoice2.image.sprite = StroopPanel.Dots.Where (x => x.name == CurrentStroopGame.AnswerChoices [1].ToString ()).First ();
			StroopPanel.ButtonAnswerChoice3.image.sprite = StroopPanel.Dots.Where (x => x.name == CurrentStroopGame.AnswerChoices [2].ToString ()).First ();

			StroopPanel.ButtonAnswerChoice1.GetComponent<RectTransform>().localScale = new Vector3(0.75f, 0.75f);
			StroopPanel.ButtonAnswerChoice2.GetComponent<RectTransform>().localScale = new Vector3(0.75f, 0.75f);
			StroopPanel.ButtonAnswerChoice3.GetComponent<RectTransform>().localScale = new Vector3(0.75f, 0.75f);
			break;
		}



		//update time clocks
		Timer.ResetSession ();
		//enable 
		Disabled = false;
	}

	public void EndGame (bool saveScore)
	{
		Debug.Log (this.name + " -> EndGame");
	}

	/// <summary>
	/// Waits one sixth of a second when run as a coroutine.
	/// </summary>
	public IEnumerator JustWaitALittle ()
	{
		yield return new WaitForSeconds (0.16666667f);
	}

	/// <summary>
	/// Must be run through StartCoroutine. Order: mark busy, lock input and the current game's
	/// buttons, apply feedback, wait half a second, restore label colours, deal a new random game,
	/// then re-enable buttons.
	/// </summary>
	public IEnumerator ProcessAnswer (AnswerType answerType)
	{
		IsCurrentlyProcessingAnswer = true;
		Debug.Log (this.name + " -> Process Answer (" + answerType.ToString () + ") -> Start");

		Disabled = true;
		LabelSessionTime.color = Color.white;

		// Bigger-or-smaller and spelling have no buttons to lock here; they rely on Disabled
		// alone.
		switch (CurrentGameType) {
		case GameType.BiggerOrSmaller:
			break;
		case GameType.RightOrWrong:
			RightWrongPanel.ButtonCorrect.enabled = false;
			RightWrongPanel.ButtonWrong.enabled = false;
			break;
		case GameType.OddOneOut:
			foreach (Button b in OddOneOutPanel.PictureButtons) {
				b.enabled = false;
			}
			break;
		case GameType.SpellTest:
			break;
		case GameType.StroopTest:
			StroopPanel.ButtonAnswerChoice1.enabled = false;
			StroopPanel.ButtonAnswerChoice2.enabled = false;
			StroopPanel.ButtonAnswerChoice3.enabled = false;
			break;
		}
		if (answerType == AnswerType.Correct) {
			ProcessCorrectAnswer ();
		} else {
			ProcessWrongAnswer ();
		}

		Debug.Log (this.name + " -> ProcessAnswer (" + answerType.ToString () + ") -> Pausing");
		yield return new WaitForSeconds (.5f);
		Debug.Log (this.name + " -> Process Answer (" + answerType.ToString () + ") -> Pause Done");

		LabelScore.color = Color.black;
		LabelSessionTime.color = Color.black;

		// RestartGame may pick a different game type, so the re-enable switch below acts on the
		// new game's buttons, not the ones locked above.
		RestartGame ();
		switch (CurrentGameType) {
		case GameType.BiggerOrSmaller:
			break;
		case GameType.RightOrWrong:
			RightWrongPanel.ButtonCorrect.enabled = true;
			RightWrongPanel.ButtonWrong.enabled = true;
			break;
		case GameType.OddOneOut:
			foreach (Button b in OddOneOutPanel.PictureButtons) {
				b.enabled = true;
				// Resets the red and green outlines left by the answer feedback.
				b.GetComponentInParent<Outline> ().effectColor = Color.black;
			}
			break;
		case GameType.SpellTest:
			Disabled = false;
			break;
		case GameType.StroopTest:
			StroopPanel.ButtonAnswerChoice1.enabled = true;
			StroopPanel.ButtonAnswerChoice2.enabled = true;
			StroopPanel.ButtonAnswerChoice3.enabled = true;
			break;
		}
		// Hides the feedback overlay that ProcessCorrectAnswer or ProcessWrongAnswer turned on.
		this.GetComponent<Image> ().enabled = false;

		Debug.Log (this.name + " -> Process Answer (" + answerType.ToString () + ") -> Ending");
		// Clearing this lets a later session timeout count as an answer again.
		IsCurrentlyProcessingAnswer = false;
		Disabled = false;
	}

	public void ProcessWrongAnswer ()
	{
		Debug.Log (this.name + " -> ProcessWrongAnswer");

		switch (CurrentGameType) {
		case GameType.BiggerOrSmaller:
			break;
		case GameType.RightOrWrong:
			break;
		case GameType.OddOneOut:
			// Marks the real odd picture in CorrectColor and all eight others in WrongColor, so
			// the player sees where the answer was.
			for (int i = 0; i < 9; i++) {
				Button b = OddOneOutPanel.PictureButtons [i];
				if (i == CurrentOddOneOutGame.UniqueGridIndex) {
					b.GetComponentInParent<Outline> ().effectColor = CorrectColor;
				} else {
					b.GetComponentInParent<Outline> ().effectColor = WrongColor;
				}
			}
			break;
		case GameType.SpellTest:
			// Starts at the slot the rejected letter would have filled, so the missing letters are
			// revealed in WrongColor.
			ShowRestOfAnswer (blankSpaceColor: WrongColor, nextLetterPosition: CurrentSpellTestGame.NextLetterPosition - 1);
			break;
		case GameType.StroopTest:
			break;
		}
		GameState.PlayErrorSound ();
		this.GetComponent<Image> ().color = WrongPanelColor;
		this.GetComponent<Image> ().enabled = true;

		LabelScore.color = WrongColor;
		// The score value is unchanged on a wrong answer; only the label is redrawn in red.
		LabelScore.text = Score.ToString ();

		// Lives live on the parent SplitBrain, which is shared by more than one panel.
		Parent.NumberOfLives -= 1;

		Debug.Log (this.name + " -> ProcessWrongAnswer -> End");
	}

	public void ProcessCorrectAnswer ()
	{
		Debug.Log (this.name + " -> ProcessCorrectAnswer");

		switch (CurrentGameType) {
		case GameType.BiggerOrSmaller:
			break;
		case GameType.RightOrWrong:
			break;
		case GameType.OddOneOut:
			foreach (Button b in OddOneOutPanel.PictureButtons) {
				b.GetComponentInParent<Outline> ().effectColor = CorrectColor;
			}
			break;
		case GameType.SpellTest:
			// Starts one slot later than the wrong-answer path, after the last placed letter.
			ShowRestOfAnswer (blankSpaceColor: CorrectColor, nextLetterPosition: CurrentSpellTestGame.NextLetterPosition);
			break;
		case GameType.StroopTest:
			break;
		}
		GameState.PlayCorrectSound ();

		this.GetComponent<Image> ().color = CorrectPanelColor;
		this.GetComponent<Image> ().enabled = true;

		LabelScore.color = CorrectColor;

		//Score Calculatiuon
		Score += 5;

		LabelScore.text = Score.ToString ();
		Debug.Log (this.name + " -> ProcessCorrectAnswer -> Done");
	}

	public void OnTick (object sender, TimeElapsedEventArgs e)
	{
		LabelSessionTime.text = Timer.CurrentSessionTimeFormatted;
	}

	public void OnSessionTimeRunOut (object sender, TimeElapsedEventArgs e)
	{
		// Stops a timeout from starting a second ProcessAnswer during the half-second pause, when
		// the timer is still ticking.
		if (IsCurrentlyProcessingAnswer)
			return;
		Debug.Log (this.name + " -> OnSessionTimeRunOut");
		StartCoroutine (ProcessAnswer (AnswerType.Wrong));
	}

	public void OnResetSessionTime (object sender, TimeElapsedEventArgs e)
	{
		Debug.Log (this.name + " -> OnResetSessionTime");
	}

	public void OnGameTimeRunOut (object sender, TimeElapsedEventArgs e)
	{
		Debug.Log (this.name + " -> OnGameTimeRunOut");
	}

	/// <summary>
	/// The model decides correctness and raises AnswerSelected; this only routes the result into
	/// ProcessAnswer.
	/// </summary>
	public void BigSmallOnAnswerSelected (object sender, AnswerSelectedEventArgs e)
	{
		Debug.Log (this.name + " -> BigSmallOnAnswerSelected");
		if (e.IsCorrect) {
			StartCoroutine (ProcessAnswer (AnswerType.Correct));
		} else {
			StartCoroutine (ProcessAnswer (AnswerType.Wrong));
		}
	}

	public void BigSmallTopFormulaClicked ()
	{
		if (Disabled)
			return;
		Debug.Log (this.name + " -> BigSmallTopFormulaClicked()");
		CurrentBigSmallGame.SelectTopFormula ();
	}

	public void BigSmallBottomFormulaClicked ()
	{
		if (Disabled)
			return;
		Debug.Log (this.name + " -> BigSmallBottomFormulaClicked()");
		CurrentBigSmallGame.SelectBottomFormula ();
	}

	public void RightWrongRightButtonPressed ()
	{
		if (Disabled)
			return;
		Debug.Log (this.name + " -> RightWrongRightButtonPressed()");
		if (CurrentRightWrongGame.AnswerGoal == RightWrongGame.AnswerType.Right) {
			StartCoroutine (ProcessAnswer (AnswerType.Correct));
		} else {
			StartCoroutine (ProcessAnswer (AnswerType.Wrong));
		}
	}

	public void RightWrongWrongButtonPressed ()
	{
		if (Disabled)
			return;
		Debug.Log (this.name + " -> RightWrongWrongButtonPressed()");
		if (CurrentRightWrongGame.AnswerGoal == RightWrongGame.AnswerType.Wrong) {
			StartCoroutine (ProcessAnswer (AnswerType.Correct));
		} else {
			StartCoroutine (ProcessAnswer (AnswerType.Wrong));
		}
	}

	public void OddOneOutAnswerChoiceSelected (int answerIndex)
	{
		if (Disabled)
			return;
		Debug.Log (this.name + " -> OddOneOutAnswerChoiceSelected(" + answerIndex + ")");
		// answerIndex is the 0-based grid slot, the same index used for PictureButtons.
		if (CurrentOddOneOutGame.UniqueGridIndex == answerIndex) {
			StartCoroutine (ProcessAnswer (AnswerType.Correct));
		} else {
			StartCoroutine (ProcessAnswer (AnswerType.Wrong));
		}
	}

	public void ClearAnswerLetters ()
	{
		Debug.Log (this.name + " -> SpellTest -> ClearAnswerLetters()");
		foreach (Text t in SpellTestPanel.AnswerLetters) {
			t.color = Color.white;
		}
	}

	public void SetJumbledLetters ()
	{
		Debug.Log (this.name + " -> SpellTest -> SetJumbledLetters()");
		// Writes one button per jumbled character, so the panel needs at least as many
		// JumbledLetters as the word has letters.
		for (int i = 0; i < CurrentSpellTestGame.JumbledWord.Count(); i++) {
			SpellTestPanel.JumbledLetters [i].text = Convert.ToString (CurrentSpellTestGame.JumbledWord [i]);
			SpellTestPanel.JumbledLetters [i].color = Color.black;
		}
	}

	public void HideWord ()
	{
		Debug.Log (this.name + " -> SpellTest -> HideWord()");
		// activeInHierarchy is false when a parent is hidden, so the label is switched off only
		// while it is really visible.
		if (SpellTestPanel.LabelWord.gameObject.activeInHierarchy)
			SpellTestPanel.LabelWord.gameObject.SetActive (false);
	}

	public void ShowWord ()
	{
		Debug.Log (this.name + " -> SpellTest -> ShowWord()");
		if (!SpellTestPanel.LabelWord.gameObject.activeInHierarchy)
			SpellTestPanel.LabelWord.gameObject.SetActive (true);
	}

	public void RefreshWord ()
	{
		Debug.Log (this.name + " -> SpellTest -> RefreshWord()");
		SpellTestPanel.LabelWord.text = CurrentSpellTestGame.Word;
	}

	/// <summary>
	/// NextLetterPosition is 1-based here: position 1 writes answer slot 0. The slot is filled
	/// before MoveToNextLetter advances the game.
	/// </summary>
	public void SetAnswerLetter (int jumbledLetterPosition)
	{
		Debug.Log (this.name + " -> SpellTest -> SetAnswerLetter(" + jumbledLetterPosition + ")");
		SpellTestPanel.AnswerLetters [CurrentSpellTestGame.NextLetterPosition - 1].text = CurrentSpellTestGame.NextLetter.ToString ();
		SpellTestPanel.AnswerLetters [CurrentSpellTestGame.NextLetterPosition - 1].color = SpellTestAnswerColor;
		CurrentSpellTestGame.MoveToNextLetter (); //only if it's a good guess
		HideJumbledLetter (jumbledLetterPosition);
	}

	public void HideJumbledLetter (int position)
	{
		Debug.Log (this.name + " -> SpellTest -> HideJumbledLetter(" + position + ")");
		// Jumbled positions are 1-based, so position 3 greys out button index 2 by painting it
		// white.
		SpellTestPanel.JumbledLetters [position - 1].color = Color.white;
	}

	public void SpellTestAnswerChoicePressed (int jumbledLetterPosition)
	{
		if (Disabled)
			return;
		Debug.Log (this.name + " -> SpellTest -> SpellTestAnswerChoicePressed(" + jumbledLetterPosition + ")");

		//check if it's already guessed
		if (CurrentSpellTestGame.JumbledLettersGuessed.Contains (jumbledLetterPosition)) {
			Debug.Log (this.name + " -> SpellTest -> Already guessed using that button");
			return;
		}

		// Input is locked during each pick; it is opened again only when the word is still
		// unfinished, otherwise ProcessAnswer takes over.
		Disabled = true;
		// The full word is shown only until the first pick.
		HideWord ();
		GameState.ClickSound.Play ();
		if (CurrentSpellTestGame.IsNextLetter (jumbledLetterPosition)) {
			Debug.Log (this.name + " -> SpellTest -> Letter is Correct");
			SetAnswerLetter (jumbledLetterPosition);

			if (CurrentSpellTestGame.IsAnswerComplete) {
				Debug.Log (this.name + " -> SpellTest -> Word is Correct");
				StartCoroutine (ProcessAnswer (AnswerType.Correct));
			} else {
				Debug.Log (this.name + " -> SpellTest -> Word is Not Complete");
				//add the position
				CurrentSpellTestGame.AddToGuessedLetters(jumbledLetterPosition);
				Disabled = false;
			}
		} else {
			Debug.Log (this.name + " -> SpellTest -> Answer is Wrong");
			StartCoroutine (ProcessAnswer (AnswerType.Wrong));
		}
	}

	public void ShowRestOfAnswer (Color blankSpaceColor, int nextLetterPosition)
	{
		string word = CurrentSpellTestGame.Word;
		Debug.Log (this.name + " -> SpellTest -> ShowRestOfAnswer(" + blankSpaceColor + ", " + nextLetterPosition + ")");
		// There are eight answer slots. For a 5-letter word starting at 3, slots 3 and 4 get the
		// word's letters in the given colour, and slots 5 to 7 get a transparent "." placeholder.
		for (int i = nextLetterPosition; i < 8; i++) {
			if (i < word.Count ()) {
				SpellTestPanel.AnswerLetters [i].text = CurrentSpellTestGame.Word [i].ToString ();
				SpellTestPanel.AnswerLetters [i].color = blankSpaceColor;
			} else {
				SpellTestPanel.AnswerLetters [i].text = ".";
				SpellTestPanel.AnswerLetters [i].color = new Color (0, 0, 0, 0);
			}
		}
	}

	public void StroopAnswerChoiceSelected (int answerChoice)
	{
		if (Disabled)
			return;
		Debug.Log (this.name + " -> StroopAnswerChoiceSelected(" + answerChoice + ")");
		// answerChoice is 1-based to match the three buttons, so 2 checks AnswerChoices[1].
		if (CurrentStroopGame.CorrectAnswer == CurrentStroopGame.AnswerChoices [answerChoice - 1]) {
			StartCoroutine (ProcessAnswer (AnswerType.Correct));
		} else {
			StartCoroutine (ProcessAnswer (AnswerType.Wrong));
		}
	}

	public void UpdateGameTypeImage() {
		Debug.Log (this.name + " -> UpdateGameTypeImage()");
		// Types other than Color and Word leave the icon sprite unchanged.
		switch (CurrentStroopGame.Type) {
		case StroopGameType.Color:
			this.StroopPanel.ImageGameType.sprite = StroopPanel.GameTypeColor;
			break;
		case StroopGameType.Word:
			this.StroopPanel.ImageGameType.sprite = StroopPanel.GameTypeWord;
			break;
		}
	}

}
