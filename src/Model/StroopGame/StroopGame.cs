/*
 * Builds one round of a Stroop colour test: a correct colour and two distinct wrong ones, placed
 * in random order in AnswerChoices, plus a question made of a colour word shown in an ink colour.
 * Restart runs these steps in order, because each step reads what the step before it set.
 * StroopColor values are converted to Unity colours for display.
 */
using System;
using UnityEngine;

namespace Model.StroopGame
{
	public class StroopGame : IGameModel
	{
		/// <summary>
		/// GenerateRandomColor draws only underlying values 0 to 9, because Random.Range excludes
		/// this maximum.
		/// </summary>
		public const int TOTAL_COLORS = 10;
		/// <summary>
		/// Keeps the type given at construction, so a Mix game picks a new Type on every Restart.
		/// </summary>
		private StroopGameType _ActualType;

		public StroopGame (StroopGameType type)
		{
			Type = type;
			_ActualType = type;
		}

		public StroopColor CorrectAnswer { get; set; }
		public StroopColor WrongAnswer1 { get; set; }
		public StroopColor WrongAnswer2 { get; set; }

		public StroopColor QuestionWord { get; set; }
		public StroopColor QuestionColor { get; set; }
		public StroopColor[] AnswerChoices { get; set; }

		public StroopGameType Type { get; set; }

		public static StroopColor GenerateRandomColor() { return (StroopColor)UnityEngine.Random.Range(0, TOTAL_COLORS); }

		public static Color ConvertStroopColorToRGB(StroopColor color)
		{
			float r, g, b;

			switch (color)
			{
			case StroopColor.Black:
				r = 0;
				g = 0;
				b = 0;
				break;
			case StroopColor.Blue:
				r = 0;
				g = 173;
				b = 238;
				break;
			case StroopColor.Brown:
				r = 96;
				g = 42;
				b = 2;
				break;
			case StroopColor.Gold:
				r = 219;
				g = 191;
				b = 40;
				break;
			case StroopColor.Gray:
				r = 121;
				g = 121;
				b = 121;
				break;
			case StroopColor.Green:
				r = 112;
				g = 190;
				b = 27;
				break;
			case StroopColor.Orange:
				r = 254;
				g = 146;
				b = 0;
				break;
			case StroopColor.Pink:
				r = 244;
				g = 98;
				b = 183;
				break;
			case StroopColor.Purple:
				r = 154;
				g = 89;
				b = 195;
				break;
			case StroopColor.Red:
				r = 249;
				g = 4;
				b = 10;
				break;
			case StroopColor.White:
				r = 254;
				g = 254;
				b = 254;
				break;
			case StroopColor.Yellow:
				r = 250;
				g = 239;
				b = 4;
				break;
			default:
				throw new Exception("shouldn't get here");
			}

			// The components are floats from 0 to 255, so dividing by 255 gives Unity's 0–1 range;
			// Gray's 121 becomes about 0.47.
			return new Color(r/255, g/255, b/255, 1);
		}

		public void Restart()
		{
			if (_ActualType == StroopGameType.Mix)
			{
				// Range(0, 2) gives 0 or 1, so only the first two StroopGameType values are
				// chosen.
				Type = (StroopGameType)UnityEngine.Random.Range(0, 2);
			}
			
			AnswerChoices = new StroopColor[3];

			CorrectAnswer = GenerateRandomColor();

			GenerateWrongAnswers();

			GenerateAnswerOptions();
			
			GenerateQuestion();
		}
		
		void GenerateQuestion()
		{
			int useWrongColor = UnityEngine.Random.Range(1, 3);
			
			// For type value 0, the ink is the correct colour and the word names a wrong one. For
			// Word, the last assignment leaves the word as the correct colour shown in a wrong
			// ink. Any other type keeps the previous question.
			if ((int)Type == 0)
			{
				QuestionColor = CorrectAnswer;
				QuestionWord = (useWrongColor == 1) ? WrongAnswer1 : WrongAnswer2;
			}
			else if (Type == StroopGameType.Word)
			{
				StroopColor wrongColor = (useWrongColor == 1) ? WrongAnswer1 : WrongAnswer2;
				QuestionWord = wrongColor;
				QuestionColor = wrongColor;
				QuestionWord = CorrectAnswer;
			}
			else { }
		}

		void GenerateWrongAnswers()
		{
			WrongAnswer1 = GenerateRandomColor();
			WrongAnswer2 = GenerateRandomColor();
			while (CorrectAnswer == WrongAnswer1)
			{
				WrongAnswer1 = GenerateRandomColor();
			}
			// Redraws until all three colours differ, which can only finish when at least three
			// colours exist.
			while ((CorrectAnswer == WrongAnswer2) || (WrongAnswer1 == WrongAnswer2))
			{
				WrongAnswer2 = GenerateRandomColor();
			}
		}
		
		void GenerateAnswerOptions()
		{
			int correctPosition = UnityEngine.Random.Range(0, 3);
			int wrong1Pos = 0;
			int wrong2Pos = 0;
			// The wrong answers fill the other two slots in order; for example, correctPosition 1
			// gives [WrongAnswer1, CorrectAnswer, WrongAnswer2].
			switch (correctPosition)
			{
			case 0:
				wrong1Pos = 1;
				wrong2Pos = 2;
				break;
			case 1:
				wrong1Pos = 0;
				wrong2Pos = 2;
				break;
			case 2:
				wrong1Pos = 0;
				wrong2Pos = 1;
				break;
			}
			AnswerChoices[correctPosition] = CorrectAnswer;
			AnswerChoices[wrong1Pos] = WrongAnswer1;
			AnswerChoices[wrong2Pos] = WrongAnswer2;
		}
	}
}
