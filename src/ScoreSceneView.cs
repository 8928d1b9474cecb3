using System;
using Model;
using Unity3d.Wiki.Patterns;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// View model for the Score Scene.
/// </summary>
public class ScoreSceneView : MonoBehaviour
{
    /// <summary>
    /// The badge value for level 1.
    /// </summary>
    public const int BADGE_LEVEL1 = 0;

    /// <summary>
    /// The badge value for level 2.
    /// </summary>
    public const int BADGE_LEVEL2 = 1;

    /// <summary>
    /// The badge value for level3.
    /// </summary>
    public const int BADGE_LEVEL3 = 2;

    /// <summary>
    /// When scores are not found, this string will be used as default.
    /// </summary>
    public const string DEFAULT_SCORE = "--";

    #region Inspector Variables

    /// <summary>
    /// The sprites for the Odd One Out Circles.
    /// </summary>
    public Sprite[] OdeOneOutCircles;

    /// <summary>
    /// The sprites for the Right Or Wrong Circles.
    /// </summary>
    public Sprite[] RightOrWrongCircles;

    /// <summary>
    /// The sprites for the Stroop Circles.
    /// </summary>
    public Sprite[] StroopCircles;

    /// <summary>
    /// The sprites for the Spell Circles.
    /// </summary>
    public Sprite[] SpellTestCircles;

    /// <summary>
    /// The sprites for the Bigger Or Smaller Circles.
    /// </summary>
    public Sprite[] BiggerOrSmallerCircles;

    /// <summary>
    /// The sprite for the Odd One Out Title.
    /// </summary>
    public Sprite OdeOneOutTitleImage;

    /// <summary>
    /// The sprite for the Right Or Wrong Title.
    /// </summary>
    public Sprite RightOrWrongTitleImage;

    /// <summary>
    /// The sprite for the Stroop Title.
    /// </summary>
    public Sprite StroopTitleImage;

    /// <summary>
    /// The sprite for the Spell Test Title.
    /// </summary>
    public Sprite SpellTestTitleImage;

    /// <summary>
    /// The Sprite for Bigger or Smaller Title.
    /// </summary>
    public Sprite BiggerOrSmallerTitleImage;

    /// <summary>
    /// The Level 1 Score Text GUI's.
    /// </summary>
    public Text[] Level1Scores;

    /// <summary>
    /// The Level 2 Score Text GUI's.
    /// </summary>
    public Text[] Level2Scores;

    /// <summary>
    /// The Level 3 Score Text GUI's.
    /// </summary>
    public Text[] Level3Scores;

    /// <summary>
    /// The Circle 1 image GUI.
    /// </summary>
    public Image Circle1;

    /// <summary>
    /// The Circle 2 image GUI.
    /// </summary>
    public Image Circle2;

    /// <summary>
    /// The Circle 3 image GUI.
    /// </summary>
    public Image Circle3;

    /// <summary>
    /// The Game title image GUI.
    /// </summary>
    public Image GameImage;
    #endregion

    /// <summary>
    /// Gets or sets the current game that the user is viewing scores for.
    /// </summary>
    /// <value>The current game.</value>
    public Game CurrentGame { get; set; }

    /// <summary>
    /// Displays the scores for the specified level on the levels associated with the Text GUI's
    /// </summary>
    /// <param name="level">Level.</param>
    /// <param name="scoreText">Score text.</param>
    public void DisplayLevelScores(Level level, Text[] scoreText)
    {
        // Slots beyond the level's score count are not touched, so they keep whatever Start wrote
        // earlier, normally DEFAULT_SCORE.
        if (level.Scores.Count > 0)
        {
            // Scores are shown in list order: index 0 goes to the first Text, index 1 to the
            // second, and so on. With two scores, the third Text keeps its previous value.
            switch (level.Scores.Count)
            {
                case 3:
                    scoreText[0].text = level.Scores[0].Value.ToString();
                    scoreText[1].text = level.Scores[1].Value.ToString();
                    scoreText[2].text = level.Scores[2].Value.ToString();
                    break;
                case 2:
                    scoreText[0].text = level.Scores[0].Value.ToString();
                    scoreText[1].text = level.Scores[1].Value.ToString();
                    break;
                case 1:
                    scoreText[0].text = level.Scores[0].Value.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Start this instance.  Initializes the object, updates all GUI's, and loads any scores.
    /// </summary>
    void Start()
    {
        // The App singleton supplies the shared game state. The current game has to be chosen
        // before this scene loads.
        GameState gameState = Singleton<App>.Instance.GameState;
        gameState.PlayMainThemeMusic();
        CurrentGame = gameState.CurrentGame;
        // The screen name is the game type name plus a suffix, for example "OddOneOut - High
        // Scores".
        gameState.LogCurrentScreen(CurrentGame.Type.ToString() + " - High Scores", true);

        // Each circle array needs at least three sprites, with entries 0, 1 and 2 feeding Circle1,
        // Circle2 and Circle3. A game type not listed here keeps the sprites set in the scene.
        switch (CurrentGame.Type)
        {
            case GameType.OddOneOut:
                GameImage.sprite = OdeOneOutTitleImage;
                Circle1.sprite = OdeOneOutCircles[0];
                Circle2.sprite = OdeOneOutCircles[1];
                Circle3.sprite = OdeOneOutCircles[2];
                break;

            case GameType.StroopTest:
                GameImage.sprite = StroopTitleImage;
                Circle1.sprite = StroopCircles[0];
                Circle2.sprite = StroopCircles[1];
                Circle3.sprite = StroopCircles[2];
                break;

            case GameType.SpellTest:
                GameImage.sprite = SpellTestTitleImage;
                Circle1.sprite = SpellTestCircles[0];
                Circle2.sprite = SpellTestCircles[1];
                Circle3.sprite = SpellTestCircles[2];
                break;

            case GameType.BiggerOrSmaller:
                GameImage.sprite = BiggerOrSmallerTitleImage;
                Circle1.sprite = BiggerOrSmallerCircles[0];
                Circle2.sprite = BiggerOrSmallerCircles[1];
                Circle3.sprite = BiggerOrSmallerCircles[2];
                break;

            case GameType.RightOrWrong:
                GameImage.sprite = RightOrWrongTitleImage;
                Circle1.sprite = RightOrWrongCircles[0];
                Circle2.sprite = RightOrWrongCircles[1];
                Circle3.sprite = RightOrWrongCircles[2];
                break;
        }
        //Initialize Text GUIs.
        Level1Scores[0].text = DEFAULT_SCORE;
        Level1Scores[1].text = DEFAULT_SCORE;
        Level1Scores[2].text = DEFAULT_SCORE;
        Level2Scores[0].text = DEFAULT_SCORE;
        Level2Scores[1].text = DEFAULT_SCORE;
        Level2Scores[2].text = DEFAULT_SCORE;
        Level3Scores[0].text = DEFAULT_SCORE;
        Level3Scores[1].text = DEFAULT_SCORE;
        Level3Scores[2].text = DEFAULT_SCORE;

        // The defaults must be written before this loop. DisplayLevelScores fills only as many
        // slots as there are scores, so the remaining slots rely on "--" already being in place.
        foreach (Level level in gameState.CurrentGame.Levels)
        {
            // A level without scores is skipped and keeps "--" in all three of its slots.
            if (level.IsScores)
            {
                switch (level.Type)
                {
                    case LevelType.Level1:
                        DisplayLevelScores(level, Level1Scores);
                        break;

                    case LevelType.Level2:
                        DisplayLevelScores(level, Level2Scores);
                        break;

                    case LevelType.Level3:
                        DisplayLevelScores(level, Level3Scores);
                        break;

                    // A single-level game uses the level 1 row and clears the other two rows to
                    // empty text rather than "--". This way no unused levels appear to be waiting
                    // for scores.
                    case LevelType.SingleLevel:
                        DisplayLevelScores(level, Level1Scores);
                        Level2Scores[0].text = string.Empty;
                        Level2Scores[1].text = string.Empty;
                        Level2Scores[2].text = string.Empty;
                        Level3Scores[0].text = string.Empty;
                        Level3Scores[1].text = string.Empty;
                        Level3Scores[2].text = string.Empty;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Update this instance.  Checks if the back button is pressed.  if so loads the main menu scene.
    /// </summary>
    void Update()
    {
        // Escape is also the hardware back key on Android, so this does the same as
        // BackButtonPressed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<App>.Instance.GameState.PlayClickSound();
            Application.LoadLevel("MainMenus");
        }
    }

    /// <summary>
    /// Handler for when the back button is pressed.
    /// </summary>
    public void BackButtonPressed()
    {
        Singleton<App>.Instance.GameState.PlayClickSound();
        Application.LoadLevel("MainMenus");
    }
}
