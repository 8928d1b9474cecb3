/*
 * Runs a Stroop quiz: each question shows a word drawn in a color and three dot buttons, and a
 * pick is right when it equals Context.CorrectAnswer. Play runs against a game timer and a
 * per-question session timer. Start calls InitGame to wire the timer, check the shared GameState
 * and choose Color, Word or Mix from the level, and then StartGame deals the first question. A
 * pick or a session timeout scores ±5 and deals the next question, and the game ends when the game
 * timer runs out.
 */
using System;
using System.Collections;
using System.Linq;
using Model;
using Model.StroopGame;
using Unity3d.Wiki.Patterns;
using UnityEngine;
using UnityEngine.UI;

public class Stroop : MonoBehaviour, IGameView, IGameTime
{
    public Sprite[] Dots;
    public Sprite GameTypeColor;
    public Sprite GameTypeWord;

    public Button ButtonAnswerChoice1;
    public Button ButtonAnswerChoice2;
    public Button ButtonAnswerChoice3;
    public Text LabelQuestion;
    public Image ImageGameType;
    public Text LabelScore;
    public Text LabelTotalTime;
    public Text LabelSessionTime;

    public AudioSource audio;

    // Use this for initialization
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
        // The IsGameOver guard stops a repeated press from logging or loading twice, and the back
        // sound plays only on the first press.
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

    public void AnswerChoiceSelected(int answerChoice)
    {
        if (Disabled)
        {
            return;
        }
        // answerChoice is 1-based, so button 2 compares AnswerChoices[1] with the correct answer.
        if (Context.CorrectAnswer == Context.AnswerChoices[answerChoice - 1])
        {
            // ProcessAnswer sets Disabled as its first step, and StartCoroutine runs it up to the
            // first yield at once, so a second press is already blocked.
            StartCoroutine(ProcessAnswer(AnswerType.Correct));
        }
        else
        {
            StartCoroutine(ProcessAnswer(AnswerType.Wrong));
        }
    }

    public void UpdateGameTypeImage()
    {
        // Mix, or any other type, leaves the previous sprite in place.
        switch (Context.Type)
        {
            case StroopGameType.Color:
                ImageGameType.sprite = GameTypeColor;
                break;
            case StroopGameType.Word:
                ImageGameType.sprite = GameTypeWord;
                break;
            default:
                break;
        }
    }

    void Update()
    {		
        // Ticking comes before the Disabled check, so the game clock keeps counting down during an
        // answer's half-second pause.
        Timer.TickTime();
        if (Disabled)
        {
            return;
        }
        GameState.CheckAndProcessBackButtonExit();
    }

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

    public GameTimer Timer { get; set; }

    public bool Disabled { get; set; }

    public bool IsGameOver { get; set; }

    public StroopGame Context { get; set; }

    public GameState GameState { get; set; }

    public void InitGame()
    {
        Disabled = true;
        // Uses the parameterless GameTimer. It is built before the GameState checks so Update can
        // tick it after a redirect, and Disabled then stays true, which keeps Update off
        // GameState.
        Timer = new GameTimer();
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
        StroopGameType gameType;
        // Any level type other than Level1 to Level3 throws, so Context is never created for it.
        switch (GameState.CurrentLevel.Type)
        {
            case LevelType.Level1:
                gameType = StroopGameType.Color;
                break;
            case LevelType.Level2:
                gameType = StroopGameType.Word;
                break;
            case LevelType.Level3:
                gameType = StroopGameType.Mix;
                break;
            default:
                throw new Exception("Invalid Game State");
        }
        Context = new StroopGame(gameType);
        UpdateGameTypeImage();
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
        Context.Restart();
        // The image is refreshed for each question because it reads Context.Type after Restart.
        UpdateGameTypeImage();
        // The ink color and the word text come from two separate Context values, QuestionColor and
        // QuestionWord.
        LabelQuestion.color = StroopGame.ConvertStroopColorToRGB(Context.QuestionColor);
        LabelQuestion.text = Context.QuestionWord.ToString().ToUpper();
        // Each button shows the Dots sprite whose name equals the choice's ToString, so a choice
        // that prints as N needs a sprite named exactly N. First throws if no sprite matches, and
        // AnswerChoices must hold at least three entries.
        ButtonAnswerChoice1.image.sprite = Dots.Where(x => x.name == Context.AnswerChoices[0].ToString()).First();
        ButtonAnswerChoice2.image.sprite = Dots.Where(x => x.name == Context.AnswerChoices[1].ToString()).First();
        ButtonAnswerChoice3.image.sprite = Dots.Where(x => x.name == Context.AnswerChoices[2].ToString()).First();
        Timer.ResetSession();
    }

    public void EndGame(bool saveScore)
    {
        // Unsubscribing stops any later timer events from reaching this view while Scoring loads.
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
    /// Besides setting Disabled, this turns the three Button components off for the pause and back
    /// on only after the next question is dealt.
    /// </summary>
    public IEnumerator ProcessAnswer(AnswerType answerType)
    {		
        Disabled = true;
        LabelSessionTime.color = Color.white;
        ButtonAnswerChoice1.enabled = false;
        ButtonAnswerChoice2.enabled = false;
        ButtonAnswerChoice3.enabled = false;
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
        ButtonAnswerChoice1.enabled = true;
        ButtonAnswerChoice2.enabled = true;
        ButtonAnswerChoice3.enabled = true;
    }

    public void ProcessWrongAnswer()
    {
        GameState.PlayErrorSound();
        LabelScore.color = new Color(1, 0, 0);
        // Score -= 5 reads the shared score and stores a new time-stamped Score, so 10 becomes 5,
        // and 0 becomes -5 because nothing clamps it.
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
        // A timed-out question counts as wrong and the next one starts straight away; during an
        // answer's pause it is ignored.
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
