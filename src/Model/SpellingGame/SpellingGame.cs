/*
 * Holds one round of the spelling game. It picks a random word of the chosen length, pads it with
 * random capital letters and shuffles the result into JumbledWord, and keeps a 1-based cursor to
 * the letter the player must pick next. Restart resets the cursor and the guessed list, then draws
 * a word before jumbling, because JumbleWord reads Word. PreviousWords lasts across restarts so
 * that words do not repeat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Model.SpellingGame
{
	public class SpellingGame : IGameModel
	{
		public SpellingGame (SpellingGameType type)
		{
			Type = type;
			WordsList = App.Instance.GameState.WordList;
			PreviousWords = new List<string>();
		}

		public SpellTestWords WordsList { get; set; }
		public string Word { get; set; }
		public List<string> PreviousWords { get; set; }
		public string JumbledWord { get; set; }

		public bool IsAnswerComplete { get; set; }
		public List<int> JumbledLettersGuessed { get; set; }

		public char NextLetter { get { return Word[NextLetterPosition-1]; } }

		public int NextLetterPosition { get; set; }

		public SpellingGameType Type { get; set; }

		public int TotalLetters { get { return Word.Length; } }

		public void Restart()
		{
			IsAnswerComplete = false;
			NextLetterPosition = 1;
			JumbledLettersGuessed = new List<int>();
			LoadRandomWord();
			JumbleWord(8);
		}

		public void LoadRandomWord()
		{
			List<string> words = new List<string>();
			switch (Type)
			{
			case SpellingGameType.FiveLetters:
				words = WordsList.Find(5);
				break;
			case SpellingGameType.SevenLetters:
				words = WordsList.Find(6);
				words.AddRange(WordsList.Find(7));
				break;
			case SpellingGameType.EightLetters:
				words = WordsList.Find(8);
				break;
			}

			// The chosen list must hold at least one word: Random.Range(0, 0) gives 0, and
			// indexing an empty list throws.
			int randomIndex = UnityEngine.Random.Range(0, words.Count);
			Word = words[randomIndex];
			// Draws again until it finds an unused word; once every word has been used, they are all
			// free again.
			if (words.All(PreviousWords.Contains)) { PreviousWords.Clear(); }
			while (PreviousWords.Contains(Word))
			{
				randomIndex = UnityEngine.Random.Range(0, words.Count);
				Word = words[randomIndex];
			}
			PreviousWords.Add(Word);
		}

		public void JumbleWord(int length)
		{
			if (Word.Length == 0) { throw new Exception("word wasn't set"); }
			if (Word.Length > length) { throw new Exception("word is longer than length needed"); }

			string jumbledText = Word;
			while (jumbledText.Length < length)
			{
				// Random.Range(1, 27) excludes 27, so adding 64 to 1–26 gives the codes of 'A' to
				// 'Z'. A five-letter word gets three such letters to reach a length of 8.
				jumbledText += ((char)(UnityEngine.Random.Range(1, 27) + 64)).ToString();
			}


			List<char> jumbledTextChars = jumbledText.ToList();
			jumbledTextChars.Shuffle();

			JumbledWord = new string(jumbledTextChars.ToArray());
			NextLetterPosition = 1;
		}

		public void MoveToNextLetter()
		{
			// With a five-letter word, positions 1 to 4 advance. At position 5 the answer is
			// marked complete and the position stays at 5.
			if (NextLetterPosition < TotalLetters)
			{
				NextLetterPosition++;
				IsAnswerComplete = false;
			}
			else if (NextLetterPosition == TotalLetters) 
			{
				IsAnswerComplete = true;
			}
			else
			{
				throw new Exception("Next letter is out of bounds");
			}
		}

		public bool IsNextLetter (char letter)
		{
			return NextLetter == letter;
		}

		/// <summary>
		/// Takes a 1-based position in JumbledWord and compares by character, so any tile with the
		/// same letter, padding included, matches.
		/// </summary>
		public bool IsNextLetter (int jumbledLetterPosition)
		{
			return IsNextLetter(JumbledWord[jumbledLetterPosition-1]);
		}

		public void AddToGuessedLetters(int jumbledLetterPosition)
		{
			JumbledLettersGuessed.Add(jumbledLetterPosition);
		}
	}
}
