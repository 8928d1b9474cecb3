/*
 * Hosts the Split Brain screen. It sets up a single-level game with a zero score, hands its score
 * label to two SplitBrainPanels and shows the remaining lives as a row of filled or open dot
 * images. The lives setter is where the game ends: it records the score, posts it to the
 * leaderboard when that is supported, and loads the Scoring scene.
 */
using System;
using Model;
using UnityEngine;
using UnityEngine.UI;
using Unity3d.Wiki.Patterns;

public class SplitBrain : MonoBehaviour
{
    public Text LabelScore;
    public Button ButtonBack;

    public SplitBrainPanels LeftSidePanel;
    public SplitBrainPanels RightSidePanel;

    public Image[] Dots;

    public Sprite FilledDot;
    public Sprite OpenDot;

    private int _NumberOfLives = 6;
    public int NumberOfLives 
    { 
        get
        {
            return _NumberOfLives;
        }
        set
        {
            // The game-over branch runs on the set that follows lives already being zero. Going
            // from 1 to 0 just stores 0 and empties every dot, and the next assignment, whatever
            // its value, ends the game once and is not stored.
            if (_NumberOfLives == 0)
            {
                if (!IsGameOver)
                {
                    IsGameOver = true;
                    LeftSidePanel.IsGameOver = true;
                    RightSidePanel.IsGameOver = true;
					
                    GameState.AddCurrentScoreToCurrentLevel();	
                    if (GameState.Capabilities.IsExternalLeaderBoardCapable)
                    {
                        GameState.LeaderboardManager.PostScore(LeaderboardType.BestSplitBrain, GameState.CurrentScore.Value);
                    }
                    Application.LoadLevel("Scoring");
                }
                return;
            }
            _NumberOfLives = value;
            UpdateDots();
        }
    }
	
    public bool IsGameOver 
    { 
        get; 
        set; 
    }

    GameState GameState { get; set; }
		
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
    
    public void UpdateDots()
    {
        // Dot i is filled when i is below the life count. With 6 dots and 4 lives, indices 0 to 3
        // are filled and 4 and 5 are open.
        for(int i = (Dots.Length - 1); i >= 0; i--)
        {
            if (i < NumberOfLives)
            {
                Dots[i].sprite = FilledDot;
            }
            else
            {
                Dots[i].sprite = OpenDot;
            }
        }
    }

    public AudioSource audio;

    // Use this for initialization
    void Start()
    {		
        GameState = Singleton<App>.Instance.GameState;
        if (GameState == null || GameState.CurrentGame == null )
        {
            Application.LoadLevel("FirstRun");
            return;
        }
        if (GameState.IsMusicPreference)
        {
            audio.Play();
        }
        GameState.SetCurrentLevel(LevelType.SingleLevel);

        Score = 0;
        LabelScore.color = Color.black;
        LabelScore.text = Score.ToString();
        GameState.LogCurrentScreen("Split Brain - Play", false);
        GameState.LogGameLevelStarted();
        // Both panels share this one label object.
        LeftSidePanel.LabelScore = LabelScore;
        RightSidePanel.LabelScore = LabelScore;
        UpdateDots();			
    }

    void Update()
    {
        // GameState is null when Start found no App state and redirected, and this check skips the
        // back-button call in that case.
        if (GameState == null)
        {
            return;
        }
        GameState.CheckAndProcessBackButtonExit();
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
            Application.LoadLevel("OutsideScene");
        }
    }
}
