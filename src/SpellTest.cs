/*
 * Runs a spelling round per word: the player rebuilds a word by tapping jumbled letter buttons in
 * order, against a game timer and a per-word session timer. Start calls InitGame, which wires the
 * timer, checks the shared GameState and builds the SpellingGame, and then StartGame deals the
 * first word. Each tap goes through AnswerChoicePressed. A finished word or a wrong letter runs
 * ProcessAnswer, which scores ±5, pauses half a second and deals the next word. The Disabled flag
 * gates input and back-button checks throughout, and the game ends when the game timer runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.SpellingGame;
using UnityEngine;
using UnityEngine.UI;
using Unity3d.Wiki.Patterns;

public class SpellTest : MonoBehaviour, IGameView, IGameTime
{
    public SpellingGame Context;

    public Text LabelScore;
    public Text LabelTotalTime;
    public Text LabelSessionTime;
    public Text LabelWord;
    public Image[] BlankLetters;
    public Text[] AnswerLetters;
    public Text[] JumbledLetters;
    public AudioSource audio;
    /// <summary>
    /// Answer letters are tinted with this color, which as floats is roughly (0, 0.647, 0.741).
    /// </summary>
    public Color AnswerColor = new Color(0, (float)165 / (float)255, (float)189 / (float)255);

    public GameTimer Timer { get; set; }

    public GameState GameState { get; set; }

    public bool IsGameOver { get; set; }

    void Start()
    {
        InitGame();
        // Context stays null when InitGame has sent the player to another scene.
        if (Context != null)
        {
            StartGame();
        }
    }

    public void BackButtonPressed()
    {
        GameState.PlayClickSound();
        // The IsGameOver guard stops a repeated press from logging the cancel, showing the ad and
        // loading the menu a second time, though the click sound still plays on every press.
        if (!IsGameOver)
        {
            IsGameOver = true;

            GameState.LogGameLevelCanceled();
            GameState.ShowInterstitialAd();
            GameState.ClearCurrentLevel();

            Application.LoadLevel("MainMenus");
        }
    }

    public void ClearAnswerLetters()
    {
        // Only the color is reset, so each Text keeps its old letter until SetAnswerLetter
        // overwrites it.
        foreach (Text t in AnswerLetters)
        {
            t.color = Color.white;
        }
    }

    public void SetJumbledLetters()
    {		
        // The loop runs over the jumbled word's length, so JumbledLetters needs at least that many
        // entries, and any extra slots keep their previous text and color.
        for (int i = 0; i < Context.JumbledWord.Count(); i++)
        {
            JumbledLetters[i].text = Convert.ToString(Context.JumbledWord[i]);	
            JumbledLetters[i].color = Color.black;
        }
    }

    public void HideWord()
    {
        if (LabelWord.gameObject.activeInHierarchy)
        {
            LabelWord.gameObject.SetActive(false);
        }
    }

    public void ShowWord()
    {
        if (!LabelWord.gameObject.activeInHierarchy)
        {
            LabelWord.gameObject.SetActive(true);
        }
    }

    public void RefreshWord()
    {
        LabelWord.text = Context.Word;
    }

    /// <summary>
    /// NextLetterPosition is 1-based, so position 1 writes AnswerLetters[0]. The slot is filled
    /// before MoveToNextLetter advances the position, so these steps must stay in this order.
    /// </summary>
    public void SetAnswerLetter(int jumbledLetterPosition)
    {
        AnswerLetters[Context.NextLetterPosition - 1].text = Context.NextLetter.ToString();
        AnswerLetters[Context.NextLetterPosition - 1].color = AnswerColor;
        Context.MoveToNextLetter();
        HideJumbledLetter(jumbledLetterPosition);	
    }

    /// <summary>
    /// Positions are 1-based, so button 3 recolors JumbledLetters[2]. The letter is hidden by
    /// turning it white, and SetJumbledLetters turns it black again.
    /// </summary>
    public void HideJumbledLetter(int position)
    {
        JumbledLetters[position - 1].color = Color.white;
    }

    /// <summary>
    /// Reads and writes the shared GameState score, and each set replaces it with a new Score
    /// stamped with the current time. Nothing here clamps the value, so Score -= 5 from 0 stores
    /// -5.
    /// </summary>
    public int Score
    {
        get
        {
            return GameState.CurrentScore.Value;
        }
        set
        {				
            Score score = new Score { Achieved = DateTime.Now, Value = value };
            GameState.CurrentScore = score;
        }
    }
		
    public void AnswerChoicePressed(int jumbledLetterPosition)
    {
        if (Disabled)
        {
            return;
        }
        // A position that was already accepted is ignored, so one letter button can't count twice
        // in the same word.
        if (Context.JumbledLettersGuessed.Contains(jumbledLetterPosition))
        {
            Debug.Log(name + " -> SpellTest -> Already guessed using that button");
            return;
        }
        // Input stays disabled from here on. Only the correct-but-unfinished path turns it back on
        // at once, and the other paths leave that to ProcessAnswer after its pause.
        Disabled = true;
        HideWord();
        GameState.ClickSound.Play();
        if (Context.IsNextLetter(jumbledLetterPosition))
        {
            SetAnswerLetter(jumbledLetterPosition);
            // On a finished word the position is not recorded, because ProcessAnswer ends by
            // calling RestartGame, which restarts the Context.
            if (Context.IsAnswerComplete)
            {
                StartCoroutine(ProcessAnswer(AnswerType.Correct));
            }
            else
            {
                Context.AddToGuessedLetters(jumbledLetterPosition);
                Disabled = false;
            }
        }
        else
        {
            StartCoroutine(ProcessAnswer(AnswerType.Wrong));
        }
    }

    /// <summary>
    /// Applies the same ±5 change and red or green score color as the Process*Answer methods, but
    /// without sound. Any other AnswerType leaves the score as it is but still redraws the label.
    /// </summary>
    public void SaveScore(AnswerType answerType)
    {
        switch (answerType)
        {
            case AnswerType.Wrong:
                Score -= 5;
                LabelScore.color = new Color(1, 0, 0);
                break;
            case AnswerType.Correct:
                Score += 5;
                LabelScore.color = new Color(0, 1, 0);
                break;
            default:
                break;
        }
        LabelScore.text = Score.ToString();
    }

    void Update()
    {
        // The timer advances every frame, even while input is disabled, so both clocks keep
        // running through an answer's pause. Only the back-button check is gated.
        Timer.TickTime();
        if (Disabled)
        {
            return;
        }
        GameState.CheckAndProcessBackButtonExit();
    }

    public bool Disabled { get; set; }

    public void InitGame()
    {
        Disabled = true;
        // The timer is built before the GameState checks so that Update can tick it even after a
        // redirect. Disabled stays true in that case, which keeps Update away from GameState.
        Timer = new GameTimer(46, 11);
        Timer.Tick += OnTick;
        Timer.GameTimeRunOut += OnGameTimeRunOut;
        Timer.SessionTimeRunOut += OnSessionTimeRunOut;		
        GameState = Singleton<App>.Instance.GameState;
        if (GameState == null || GameState.CurrentGame == null )
        {
            Application.LoadLevel("FirstRun");
            return;
        }
        if (GameState.CurrentLevel == null)
        {
            Application.LoadLevel("MainMenus");
            return;
        }
        if (GameState.IsMusicPreference)
        {
            audio.Play();
        }
        // Any level type other than Level1 to Level3 leaves NotSpecified, and the game is still
        // created with it.
        SpellingGameType spellingGameType = SpellingGameType.NotSpecified;
        switch (GameState.CurrentLevel.Type)
        {
            case LevelType.Level1:
                spellingGameType = SpellingGameType.FiveLetters;
                break;
            case LevelType.Level2:
                spellingGameType = SpellingGameType.SevenLetters;
                break;
            case LevelType.Level3:
                spellingGameType = SpellingGameType.EightLetters;
                break;
        }
        Context = new SpellingGame(spellingGameType);
        // Resets the shared GameState score to a fresh zero Score before play begins.
        Score = 0;
        LabelScore.color = Color.black;
        LabelScore.text = Score.ToString();
    }

    public void StartGame()
    {
        RestartGame();
        Disabled = false;
    }

    public void RestartGame()
    {
        // Context.Restart must pick the new word before the label and the letter slots read it,
        // and the session timer restarts last for the new word.
        Context.Restart();
        RefreshWord();
        ShowWord();
        ClearAnswerLetters();
        SetJumbledLetters();
        Timer.ResetSession();
    }

    public void EndGame(bool saveScore)
    {
        // Unsubscribing stops any later timer events from calling back into this view while
        // Scoring loads.
        Timer.Tick -= OnTick;
        Timer.GameTimeRunOut -= OnGameTimeRunOut;
        Timer.SessionTimeRunOut -= OnSessionTimeRunOut;
        if (saveScore)
        {
            GameState.AddCurrentScoreToCurrentLevel();
        }
        Application.LoadLevel("Scoring");
    }


    /// <summary>
    /// StartCoroutine runs this at once up to the yield, so Disabled is already set before another
    /// tap can arrive. The half-second pause keeps the colored score on screen before the next word
    /// is dealt.
    /// </summary>
    public IEnumerator ProcessAnswer(AnswerType answerType)
    {		
        Disabled = true;
        LabelSessionTime.color = Color.white;
        if (answerType == AnswerType.Correct)
        {
            ProcessCorrectAnswer();
        }
        else
        {
            ProcessWrongAnswer();
        }
        yield return new WaitForSeconds(.5f);
        LabelScore.color = Color.black;
        LabelSessionTime.color = Color.black;

        RestartGame();
        Disabled = false;
    }

    public void ProcessWrongAnswer()
    {
        GameState.PlayErrorSound();
        LabelScore.color = new Color(1, 0, 0);
        Score -= 5;
        LabelScore.text = Score.ToString();
    }

    public void ProcessCorrectAnswer()
    {
        GameState.PlayCorrectSound();
        LabelScore.color = new Color(0, 1, 0);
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
        // Running out of time on one word counts as a wrong answer and moves on at once, with no
        // pause; during an answer's pause it is ignored.
        if (Disabled)
        {
            return;
        }
        ProcessWrongAnswer();
        RestartGame();
    }

    public void OnResetSessionTime(object sender, TimeElapsedEventArgs e)
    {
    }
}
