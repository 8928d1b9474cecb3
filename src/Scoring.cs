/*
 * Runs the results screen after a level: it records the level's new stars and played mark, shows
 * the score and best score, posts to leaderboards, logs completion and may show an interstitial
 * ad. Start fixes the order of these steps. StarsBefore is read before RefreshCurrentLevelStars so
 * CheckForProdigyPoints can see a rise, and DisplayScore fills CurrentScore before
 * UpdateLeaderboard and LogGameLevelCompleted read it. The buttons then replay the same level
 * through FinishLoadingGameLevel, return to a menu scene, or open sharing, rating and leaderboards
 * gated by GameState.Capabilities.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Model;
using Unity3d.Wiki.Patterns;

public class Scoring : MonoBehaviour {

    public enum ProdigyTypes
    {
        OneProdigyPoint, TwoProdigyPoints, ThreeProdigyPoints
    }

    /// <summary>
    /// Indexed by the new star count minus one; CheckForProdigyPoints touches entries 0 to 2.
    /// </summary>
    public Image[] ImageProdigyPoints;
    public Animator ProdigyAchievementAnimator;
    /// <summary>
    /// Cleared by CloseProdigyAchievement; nothing in this class sets it true.
    /// </summary>
    public bool AchivementWon;
    /// <summary>
    /// StarsBefore holds the level's stars before RefreshCurrentLevelStars runs, and StarsAfter
    /// holds them after.
    /// </summary>
    public int StarsBefore;
    public int StarsAfter;

	public int CurrentScore { get; set; }
    public ScreenShotManager ScreenShot { get; set; }
		
	public Text LabelTotalScore;
	public Text LabelBestScore;
	public Text LabelGameTitle;
	public Button BackButton;
	public Button RetryButton;
    public Button ShareButton;

	public Button RateButton;

	public Button TwitterButton;
	public Button FacebookButton;
	public Image ShareBarPanel;

    public Image ButtonsBarPanel;
    public Button LeaderBoardButton;
		
	public GameState GameState { get; set; }
		
	private void Start()
	{
        // MenuStates 0 resets the achievement animator before CheckForProdigyPoints may switch it
        // to 1.
        ProdigyAchievementAnimator.SetInteger("MenuStates", 0);
        Debug.Log("Starting Scoring Scene");
		
		// Return top instance of singleton.
        GameState = Singleton<Model.App>.Instance.GameState;

        GameState.PlayMainThemeMusic();
		
        StarsBefore = GameState.CurrentLevel.Stars;
		GameState.RefreshCurrentLevelStars();
        GameState.MarkCurrentLevelAsPlayed();

        CheckForProdigyPoints();

        LabelGameTitle.text = GameState.CurrentGame.Title;

		// Hide share bar panel
		ShareBarPanel.gameObject.SetActive(false);

        Model.Settings caps = GameState.Capabilities;

        // Sharing needs the general flag plus at least one of Facebook or Twitter, so the share
        // button stays hidden when both specific flags are off.
        bool isSharingCapable = GameState.Capabilities.IsSharingCapable && (caps.IsFacebookSharingCapable || caps.IsTwitterSharingCapable);

        LeaderBoardButton.gameObject.SetActive(caps.IsExternalLeaderBoardCapable);
        RateButton.gameObject.SetActive(caps.IsRateAppCapable);
        ShareButton.gameObject.SetActive(isSharingCapable);

		DisplayScore();
        UpdateLeaderboard();
        this.GameState.AchievementManager.Update();
        GameState.LogCurrentScreen(GameState.CurrentGame.Type.ToString() + " - " + GameState.CurrentLevel.Type.ToString() + " - Score", false);
        GameState.LogGameLevelCompleted(CurrentScore);
        DisplayInterstitialAd();
    }

    /// <summary>
    /// Shows one image only when the stars rose, chosen by the new count: 0 → 2 lights image 1
    /// alone, and 2 → 2 lights nothing. A rise to a count above 3 matches no branch.
    /// </summary>
    public void CheckForProdigyPoints()
    {
        StarsAfter = GameState.CurrentLevel.Stars;

        Debug.Log("Stars Before -> " + StarsBefore);
        Debug.Log("Stars After -> " + StarsAfter);

        bool pointsWon = false;

        if (StarsBefore < StarsAfter && StarsAfter == 1)
        {
            pointsWon = true;
            ImageProdigyPoints[0].gameObject.SetActive(true);            
        }
        else if (StarsBefore < StarsAfter && StarsAfter == 2)
        {
            pointsWon = true;
            ImageProdigyPoints[1].gameObject.SetActive(true);
        }
        else if (StarsBefore < StarsAfter && StarsAfter == 3)
        {
            pointsWon = true;
            ImageProdigyPoints[2].gameObject.SetActive(true);
        }
        
        if (pointsWon)
        {
            // MenuStates 1 plays the achievement, and CloseProdigyAchievement later sets 2.
            ProdigyAchievementAnimator.SetInteger("MenuStates", 1);
        }
    }
	
	public void DisplayInterstitialAd()
	{
		if (GameState.Capabilities.IsAdvertisingCapable && GameState.Capabilities.IsInterstitialAdsCapable)
		{
	        GameState.ShowInterstitialAd();
		}
	}
	
    public void UpdateLeaderboard()
    {
        if (!GameState.Capabilities.IsExternalLeaderBoardCapable)
        {
            Debug.Log("Scoring -> No leaderboard");
            return;
        }

        // Split Brain scores also go to their own board; the overall board gets
        // GameState.OverallScore for every game, not the level score.
        if (GameState.CurrentGame.Type == GameType.LeftRight)
        {
            Debug.Log("Scoring -> Posting score (" + CurrentScore + ") to Best Split Brain Leaderboard");
            GameState.LeaderboardManager.PostScore(LeaderboardType.BestSplitBrain, CurrentScore);
        }

        Debug.Log("Scoring -> Posting overall score (" + this.GameState.OverallScore + ") to Best Overall Leaderboard");
        GameState.LeaderboardManager.PostScore(LeaderboardType.BestOverall, this.GameState.OverallScore);        
    }
	
    public void DisplayScore()
    {
        CurrentScore = GameState.CurrentScore.Value;

        LabelTotalScore.text = CurrentScore.ToString();
        LabelBestScore.text  = "BEST SCORE: " + GameState.CurrentLevel.HighScore.Value;
    }

    public void BackButtonPressedClicked()
    {
        GameState.PlayClickSound();
        GameState.ClearCurrentLevel();

        // Split Brain returns to OutsideScene and every other game to MainMenus; Update's Escape
        // handler repeats this choice.
        if (GameState.CurrentGame.Type == GameType.LeftRight)
            Application.LoadLevel("OutsideScene");
        else
            Application.LoadLevel("MainMenus");
    }

	public void CloseSocialMediaButtons()
	{
        GameState.PlayClickSound();
        ShareBarPanel.gameObject.SetActive(false);
	}

    public void LeaderboardButtonClicked()
    {
        UnityEngine.Debug.Log("Show External Leaderboard");
        GameState.PlayClickSound();

        if (GameState.Capabilities.IsExternalLeaderBoardCapable)
        {
            GameState.LeaderboardManager.ShowLeaderboards();
        }
    }

    public void ShareButtonClicked()
    {
        GameState.PlayClickSound();

        if (IsFacebookSharingStarted) return;
        if (IsTwitterSharingStarted) return;

        // A fresh screenshot is taken on each press and handed to whichever service the player
        // picks next; only the enabled services' buttons appear.
        ScreenShot = new ScreenShotManager("Screenshot.png");
        ScreenShot.TakeScreenShot();

        this.FacebookButton.gameObject.SetActive(GameState.Capabilities.IsFacebookSharingCapable);
        this.TwitterButton.gameObject.SetActive(GameState.Capabilities.IsTwitterSharingCapable);
        this.ShareBarPanel.gameObject.SetActive(true);
    }

	public void RetryButtonClicked()
	{
        GameState.PlayClickSound();        
        FinishLoadingGameLevel();
	}

    public void RateButtonClicked()
    {
        GameState.PlayClickSound();

        if (GameState.Capabilities.IsRateAppCapable)
            EtceteraAndroid.askForReviewNow("Did you enjoy Achieve - Brain Training? ", "Let us know, and rate the game!", false);
    }

    bool IsTwitterSharingStarted { get; set; }

    public void TwitterButtonClicked()
    {
        GameState.PlayClickSound();        

        if (this.IsTwitterSharingStarted) return;

        // Prevents the user from double clicking the button.
        this.IsTwitterSharingStarted = true;

        // The first Twitter press only builds the manager with the screenshot; Share is called
        // here only when a manager already exists, after its screenshot is replaced.
        if (this.GameState.TwitterManager == null)
        {
            Debug.Log("Scoring -> Setting Twitter Manager");
            this.GameState.TwitterManager = new AndroidTwitterManager(GameState.Capabilities.TwitterAppKey, GameState.Capabilities.TwitterAppPass, ScreenShot);
        }
        else
        {
            Debug.Log("Scoring -> Just Sharing now");
            this.GameState.TwitterManager.ScreenShot = ScreenShot;
            this.GameState.TwitterManager.Share();                       
        }

        this.ShareBarPanel.gameObject.SetActive(false);

        // Re-allow the player to use this button
        this.IsTwitterSharingStarted = false;
    }

    bool IsFacebookSharingStarted { get; set; }

    public void FacebookButtonClicked()
    {
        GameState.PlayClickSound();

        if (this.IsFacebookSharingStarted) return;

        // The flag is set and cleared within this one call, so it only blocks presses that arrive
        // while this call runs.
        this.IsFacebookSharingStarted = true;

        // The manager is stored on GameState and reused on later presses, each of which only swaps
        // in the latest screenshot.
        if (GameState.FacebookManager == null)
            GameState.FacebookManager = new Model.AndroidFacebookManager();

        GameState.FacebookManager.ScreenShot = ScreenShot;
        GameState.FacebookManager.Share();

        this.ShareBarPanel.gameObject.SetActive(false);
        this.IsFacebookSharingStarted = false;
    }
	
	void Update () {
		
		// Check if application back button was pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameState.PlayClickSound();
            GameState.ClearCurrentLevel();

            if (GameState.CurrentGame.Type == GameType.LeftRight)
                Application.LoadLevel("OutsideScene");
            else
                Application.LoadLevel("MainMenus");
        }		
	}
	
    /// <summary>
    /// Replays the level just finished: it resets the current level to the same level type, pauses
    /// the menu music and maps the current game type to its scene name.
    /// </summary>
    public void FinishLoadingGameLevel()
    {				
        // saving this now, becoming null after clear
        LevelType levelType = GameState.CurrentLevel.Type;
                
        GameState.ClearCurrentLevel();
        GameState.SetCurrentLevel(levelType);                
        GameState.PauseMainThemeMusic();

        string levelToLoad = string.Empty;
        
        switch(GameState.CurrentGame.Type)
        {
            case GameType.BiggerOrSmaller:
                levelToLoad = "BigSmall";
                break;                
            case GameType.LeftRight:
                levelToLoad = "SplitScreen";
                break;                    
            case GameType.OddOneOut:
                levelToLoad = "OddOneOut";
                break;                
            case GameType.RightOrWrong:
                levelToLoad = "RightWrong";
                break;
            case GameType.SpellTest:
                levelToLoad = "SpellTest";
                break;                    
            case GameType.StroopTest:
                levelToLoad = "Stroop";
                break;
        }

        // Runs after SetCurrentLevel, so CurrentLevel here is the freshly set level.
        GameState.LogCurrentScreen(GameState.CurrentGame.Type.ToString() + " - " + GameState.CurrentLevel.Type.ToString() + " - Play", false);
        GameState.LogGameLevelStarted();

        Application.LoadLevel(levelToLoad);
    }
	
    public void CloseProdigyAchievement()
    {
        ProdigyAchievementAnimator.SetInteger("MenuStates", 2);
        AchivementWon = false;
    }    

    /// <summary>
    /// Only waits 0.6 s, and nothing follows the wait.
    /// </summary>
    public IEnumerator WaitforAnimation()
    {
        yield return new WaitForSeconds(0.6f);
    }
}
