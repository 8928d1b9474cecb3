/*
 * Runs one bigger-or-smaller round. Each session picks at random whether the bigger or the smaller
 * result is wanted, then generates two formulas from a level-specific strategy until they pass the
 * difference and division checks, and raises LoadSession. Choosing the top or bottom formula
 * raises AnswerSelected with whether it was correct. In standalone mode it also changes Score by 5
 * points and copies it into GameState. Standalone mode also creates a GameTimer: its session
 * timeout loads the next session and its game timeout saves the final score to the current level.
 */
using UnityEngine;
using System;
using Model.Formula;


namespace Model.BigSmallGame
{
	public class BigSmallViewModel : IGameTime, IGameModel, IScore, IViewModel
	{
		public enum AnswerType
		{
			Smaller,
			Bigger
		}

		/// <summary>
		/// When not standalone, Timer stays null and SelectFormula leaves Score and GameState
		/// untouched.
		/// </summary>
		public BigSmallViewModel(GameState state, LevelType levelType, bool isStandalone)
		{
			IsStandalone = isStandalone;
			if (isStandalone)
			{
				Timer = new GameTimer();
				Timer.GameTimeRunOut += OnGameTimeRunOut;
				Timer.SessionTimeRunOut += OnSessionTimeRunOut;
			}
			GameState = state;
			LevelType = levelType;

			if (isStandalone)
			{
				ResetScore ();
			}
		}
		public GameTimer Timer { get; set; }
		public event EventHandler<LoadSessionEventArgs> LoadSession;
		public event EventHandler<AnswerSelectedEventArgs> AnswerSelected;
		public GameState GameState { get; set; }
		public LevelType LevelType { get; private set; }
		public AnswerType AnswerGoal { get; private set; }
		public IFormula CorrectFormula { get; private set; }
		public IFormula WrongFormula { get; private set; }
		public IFormula BiggerFormula { get; private set; }
		public IFormula SmallerFormula { get; private set; }
		public IFormula FormulaTop { get; private set; }
		public IFormula FormulaBottom { get; private set; }
		public IGameStrategy GameStrategy { get; private set; }
		public int Score { get; set; }

		public void ResetScore()
		{
			Score = 0;
		}

		public bool IsStandalone { get; set; }

		void SelectFormula(IFormula formula, bool isCorrectAnswer)
		{
			var eventArgs = new AnswerSelectedEventArgs();
			eventArgs.IsCorrect = isCorrectAnswer;
			if (IsStandalone)
			{
				// For example, a Score of 10 and a wrong answer gives 5, and
				// GameState.CurrentScore is replaced with a new Score of 5. Nothing stops Score
				// from going negative.
				Score += isCorrectAnswer ? 5 : -5;
				UpdateGameStateCurrentScore ();
			}
			OnAnswerSelected(eventArgs);
		}

		public void SelectTopFormula()
		{
			SelectFormula(FormulaTop, IsCorrectFormulaOnTop);
		}

		public void SelectBottomFormula()
		{
			SelectFormula(FormulaBottom, IsCorrectFormulaOnBottom);
		}

		#region IGameTime implementation
		public void OnTick(object sender, TimeElapsedEventArgs e)
		{
		}
		
		public void OnResetSessionTime(object sender, TimeElapsedEventArgs e)
		{
		}
		
		public void OnGameTimeRunOut(object sender, TimeElapsedEventArgs e)
		{
			SaveGameStateFinalScore();
		}
		
		public void OnSessionTimeRunOut(object sender, TimeElapsedEventArgs e)
		{
			LoadNextSession();
		}
		#endregion
		
		#region IGameModel implementation
		
		public void OnAnswerSelected(AnswerSelectedEventArgs e)
		{
			EventHandler<AnswerSelectedEventArgs> handler = AnswerSelected;
			if(handler != null) handler(this, e);
		}
		
		public void OnLoadSession(LoadSessionEventArgs e)
		{
			EventHandler<LoadSessionEventArgs> handler = LoadSession;
			if(handler != null) handler(this, e);
		}
		#endregion

	
		
		public void LoadNextSession()
		{
			if (Timer != null)
			{
				Timer.ResetSession();
			}
			// The integer Range excludes its upper bound, so this yields 0 (Smaller) or 1 (Bigger)
			// with even odds.
			AnswerGoal = (AnswerType)UnityEngine.Random.Range(0,2);
			// A fresh strategy is created each session. Only Level1 to Level3 assign one.
			switch (LevelType)
			{
				case LevelType.Level1:
					GameStrategy = new BiggerSmallerEasyStrategy();
					break;
				case LevelType.Level2:
					GameStrategy = new BiggerSmallerMediumStrategy();
					break;
				case LevelType.Level3:
					GameStrategy = new BiggerSmallerHardStrategy();
					break;
			}
			
			// Both formulas are redrawn until their results differ and lie within 6 of each other,
			// and, on Level3, any division passes. For example, 7+5=12 against 3+2=5 is rejected
			// (difference 7), while 12 against 4+4=8 is accepted.
			var attempts = 0;
			do
			{
				FormulaTop = GameStrategy.CalculateRandomFormula();
				FormulaBottom = GameStrategy.CalculateRandomFormula();
				attempts++;
			}
			while (!IsFormulaDifferenceSatisfactory(LevelType, FormulaTop, FormulaBottom) || !Is3VariableFormulaDivisionSatisfactory(LevelType, FormulaTop, FormulaBottom)); 
			
			Debug.Log("Generated Formulas: " + attempts);
			Debug.Log("Formula Top: " + FormulaTop.ToString());
			Debug.Log("Formula Top: " + FormulaBottom.ToString());

			// Equal results never reach here because the loop rejects them, so the bigger and
			// smaller formulas are always distinct.
			if (FormulaTop.Result > FormulaBottom.Result)
			{
				BiggerFormula = FormulaTop;
				SmallerFormula = FormulaBottom;
			}
			else
			{
				BiggerFormula = FormulaBottom;
				SmallerFormula = FormulaTop;
			}
			
			switch (AnswerGoal)
			{
			case AnswerType.Bigger:
				CorrectFormula = BiggerFormula;
				WrongFormula = SmallerFormula;
				break;
			case AnswerType.Smaller:
				CorrectFormula = SmallerFormula;
				WrongFormula = BiggerFormula;
				break;
			}
			OnLoadSession (new LoadSessionEventArgs ());

		}

		/// <summary>
		/// This compares references: the correct formula is the same object as either the top or
		/// the bottom one.
		/// </summary>
		public bool IsCorrectFormulaOnTop { get { return CorrectFormula == FormulaTop; } }
		public bool IsCorrectFormulaOnBottom { get { return CorrectFormula == FormulaBottom; } }

		public void  UpdateGameStateCurrentScore()
		{
			var score = new Score
			{
				Achieved = DateTime.Now,
				Value = this.Score

			};

			GameState.CurrentScore = score;
		}

		
		public void SaveGameStateFinalScore()
		{
			Debug.Log ("ViewModel -> SaveGameStatFinalScore");
			GameState.AddCurrentScoreToCurrentLevel ();
		}

		public float CalculateFormulaResultDifference(IFormula formula1, IFormula formula2)
		{
			return Math.Abs (formula1.Result - formula2.Result);
		}
		
		public bool IsFormulaResultsSame(IFormula formula1, IFormula formula2)
		{
			return formula1.Result == formula2.Result;
		}
		
		public bool IsFormulaDifferenceSatisfactory(LevelType levelType, IFormula formula1, IFormula formula2)
		{
			if (CalculateFormulaResultDifference(formula1, formula2) > 6.0f)
			{
				return false;
			}
			
			if (IsFormulaResultsSame(formula1, formula2)) 
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Only Level3 is checked. An A-over-B division passes only when A is greater than B and B
		/// divides A exactly, so 8/4 passes while 4/8, 7/2 and 5/5 fail.
		/// </summary>
		public bool Is3VariableFormulaDivisionSatisfactory(LevelType levelType,IFormula formula1, IFormula formula2)
		{
			if (levelType == LevelType.Level3)
			{
				var f1 = formula1 as I3VariableFormula;
				var f2 = formula2 as I3VariableFormula;
				if (f1.OperatorAB == OperatorType.Division)
				{
					if (IsDenominatorGreaterThanNumerator(f1) 
					    || IsDivisionRemainder(f1)
					    || IsDenominatorAndNumeratorEqual(f1))
					{
						return false;
					}
				}

				if (f2.OperatorAB == OperatorType.Division)
				{
					if (IsDenominatorGreaterThanNumerator(f2)
					    || IsDivisionRemainder(f2)
					    || IsDenominatorAndNumeratorEqual(f2))
					{
						return false;
					}
				}
			}
			return true;
		}

		bool IsDenominatorGreaterThanNumerator(I3VariableFormula formula)
		{
			return formula.A < formula.B;
		}
		bool IsDivisionRemainder(I3VariableFormula formula)
		{
			return formula.A%formula.B > 0;
		}
		
		bool IsDenominatorAndNumeratorEqual(I3VariableFormula formula)
		{
			return formula.A == formula.B;
		}
	}
}
