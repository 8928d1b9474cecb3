/*
 * Runs the main menu scene, where the six game buttons are tinted by lock and progress state and a
 * click on a button's collider loads a scene. Start pulls the shared GameState from the App
 * singleton, sets up the music, the unlock button and the score labels, then calls
 * UpdateButtonsToCurrentState. Update raycasts from the main camera on a left click, maps the hit
 * collider's name to a button field and passes it to LoadLevel. LoadLevel either shows a locked
 * message or picks the tutorial or game scene and loads it after a half-second delay. IsDisabled
 * gates Update while Start runs and while a load is pending, and DropDownActive keeps the click
 * that closes the unlock menu from also counting as a button press.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Unity3d.Wiki.Patterns;

public class OutsideScene : MonoBehaviour 
{
	public GameObject backgroundmusic;
	
	/// <summary>
	/// Inspector-assigned buttons: UpdateButtonsToCurrentState dereferences the one matching each
	/// game's type, and Update picks one by collider name.
	/// </summary>
	public Model.OutsideScene.GameButton BigSmallButton;
	public Model.OutsideScene.GameButton SplitButton;
	public Model.OutsideScene.GameButton StroopTestButton;
	public Model.OutsideScene.GameButton OddOneOutButton;
	public Model.OutsideScene.GameButton RightWrongButton;
	public Model.OutsideScene.GameButton SpellTestButton;
    public Button UnlockButton;
	
	public Model.OutsideScene.MenuButton HelpButton;
	
	public Model.GameState GameState { get; set; }
    /// <summary>
    /// While true, Update ignores all input, Escape included; Start holds it for its whole body and
    /// LoadLevel sets it while a scene load is pending.
    /// </summary>
    public bool IsDisabled { get; set; }

    public Image SplitBrainScoreIcon;
    public Image NextEinsteinScoreIcon;

    public Text SplitBrainScoreText;
    public Text NextEinsteinScoreText;

    /// <summary>
    /// True while the unlock drop-down is open; nothing in this class sets it true, and
    /// delayDropDownActive clears it 0.4 s after the next click.
    /// </summary>
    public bool DropDownActive;
    public Animator SplitScreenUnlockMenu;
   	private Ray ray;
    private RaycastHit hit;
	
		
	void Awake () 
	{
	}
	
	private void Start()
	{
        IsDisabled = true;	
		// Look for already initialized App instance, (Singleton class)
		GameState = Singleton<Model.App>.Instance.GameState;   
        Debug.Log("Outside Scene -> Is Show Purchase Icon: " + GameState.IsShowPurchaseIcon);

        // GameObject.Find only returns active objects, so UnlockButton must start active in the
        // scene; it is then shown or hidden by the purchase-icon flag.
        GameObject unlockButton = GameObject.Find("UnlockButton");
        unlockButton.gameObject.SetActive(GameState.IsShowPurchaseIcon);

		GameState.PlayMainThemeMusic();
        GameState.LogCurrentScreen("Main Menu", true);			
		UpdateButtonsToCurrentState();

        // Find yields null when no LeftRight game is in the list, and the label then shows two
        // dashes instead of a number.
        Model.Game splitBrainGame = GameState.Games.Find(Model.GameType.LeftRight);
        SplitBrainScoreText.text = splitBrainGame == null ? "--" : splitBrainGame.OverallGameScore.ToString();

        NextEinsteinScoreText.text = GameState.OverallScore.ToString();


        IsDisabled = false;
	}
	
	public void SettingsButtonClicked()
	{
		GameState.PlayClickSound();
		Application.LoadLevel("Settings");
	}
	
	public void NoAdsClicked()
	{
		GameState.PlayClickSound();
		Application.LoadLevel("IAP");
	}
    
    /// <summary>
    /// Waits 0.5 s before loading; LoadLevel leaves IsDisabled true through the wait, so Update
    /// cannot start a second load.
    /// </summary>
    public IEnumerator ActualLoadAndWait(string level)
    {
        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel(level);
    }

    /// <summary>
    /// A locked game plays the error sound, shows a message naming the game that unlocks it and
    /// re-enables input. An unlocked game becomes the current game and loads either the tutorial or
    /// the button's LevelToLoad. Non-game buttons load LevelToLoad directly.
    /// </summary>
    public void LoadLevel(Model.OutsideScene.MenuButton button)
    {
        IsDisabled = true;
		
        UnityEngine.Debug.Log("Button Pressed --> " + button.ActionType.ToString());

        if (button is Model.OutsideScene.GameButton)
        {				
            var gameButton = button as Model.OutsideScene.GameButton;
							
            if (this.GameState.IsGameLocked(gameButton.GameType))
            {
                GameState.PlayErrorSound();


                string lockedGame = null;
                string requirementGame = null;

                // Each locked game names the one before it in the chain Stroop Test, Spell Test,
                // Odd One Out, Right or Wrong, Bigger or Smaller, Split Brain, the same order
                // UpdateButtonsToCurrentState uses.
                switch (button.ActionType)
                {
                case Model.OutsideScene.ActionType.PlaySpellTest:
                    lockedGame = "Spell Test";
                    requirementGame = "Stroop Test";
                    break;
                case Model.OutsideScene.ActionType.PlayOddOneOut:
                    lockedGame = "Odd One Out";
                    requirementGame = "Spell Test";
                    break;
                case Model.OutsideScene.ActionType.PlayRightOrWrong:
                    lockedGame = "Right or Wrong";
                    requirementGame = "Odd One Out";
                    break;
                case Model.OutsideScene.ActionType.PlayBiggerOrSmaller:
                    lockedGame = "Bigger or Smaller";
                    requirementGame = "Right or Wrong";
                    break;
                case Model.OutsideScene.ActionType.PlayLeftRight:
                    lockedGame = "Split Brain";
                    requirementGame = "Bigger or Smaller";
                    break;
                }
                             
                GameState.DisplayMessage(lockedGame + " Locked", "Play all the levels in " + requirementGame + " to unlock this game.", "Okay");
				// Input comes back only here; on the paths that start a load it stays off until
				// the scene changes.
				IsDisabled = false;
                return;
            }		
            
            GameState.PlayClickSound();
            GameState.PauseMainThemeMusic();
            
            // Must run before the checks below, which read GameState.CurrentGame.
            Singleton<Model.App>.Instance.GameState.SetCurrentGame(gameButton.GameType);

                // A first play of any game but Split Brain goes to the Tutorial scene and clears
                // the first-time flag, so the next press goes straight to the game. The
                // interstitial ad is requested only on the direct path.
                if (GameState.CurrentGame.IsFirstTimeToPlay && GameState.CurrentGame.Type != Model.GameType.LeftRight)
                {
                    GameState.CurrentGame.IsFirstTimeToPlay = false;
                    StartCoroutine(ActualLoadAndWait("Tutorial"));                    
                }
                else
                {
                    GameState.RequestInterstitialAd();
                    StartCoroutine(ActualLoadAndWait(button.LevelToLoad));
                }
        }
        else
        {
            GameState.PlayClickSound();
            StartCoroutine(ActualLoadAndWait(button.LevelToLoad));
        }
    }

    /// <summary>
    /// Refreshes ProgessManager, then for each game takes its own button and the game before it in
    /// the unlock chain and sets the button's animator floats. Locked games show progress toward
    /// unlocking, and unlocked games get a fixed sprite value and a star-driven bar.
    /// </summary>
    public void UpdateButtonsToCurrentState()
    {
        Debug.Log("Updating Buttons to Current State");
		
        GameState.ProgessManager.Update();
		
        foreach (Model.Game game in GameState.Games)
        {
            UnityEngine.Debug.Log("Game --> " + game.Title);

            Model.OutsideScene.GameButton currentGameButton = null;
            Model.OutsideScene.GameButton nextGameButton = null;
            Model.Game previousGameToCurGame = null;

            switch (game.Type)
            {
                case Model.GameType.StroopTest:
                    currentGameButton = StroopTestButton;
                    nextGameButton = SpellTestButton;
                    break;				
				
                case Model.GameType.SpellTest:
                    currentGameButton = SpellTestButton;
                    previousGameToCurGame = GameState.Games.Find(Model.GameType.StroopTest);
					nextGameButton = OddOneOutButton;
                    break;
	
                case Model.GameType.OddOneOut:
                    currentGameButton = OddOneOutButton;
                    previousGameToCurGame = GameState.Games.Find(Model.GameType.SpellTest);
                    nextGameButton = RightWrongButton;
                    break;
				
                case Model.GameType.RightOrWrong:
                    currentGameButton = RightWrongButton;
                    previousGameToCurGame = GameState.Games.Find(Model.GameType.OddOneOut);
                    nextGameButton = BigSmallButton;
                    break;
				
                case Model.GameType.BiggerOrSmaller:
                    currentGameButton = BigSmallButton;
                    previousGameToCurGame = GameState.Games.Find(Model.GameType.RightOrWrong);
					nextGameButton = SplitButton;
                    break;

                case Model.GameType.LeftRight:								
                    currentGameButton = SplitButton;
                    previousGameToCurGame = GameState.Games.Find(Model.GameType.BiggerOrSmaller);
					nextGameButton = null;
                    break;

                default:
                    // A game type outside the six listed stops the whole pass with an exception,
                    // leaving later buttons unchanged.
                    throw new Exception("Impossible case");
            }

            // The Lock object is hidden for every game; locked state shows only through the sprite
            // value set below.
            currentGameButton.Lock.gameObject.SetActive(false);

            if (GameState.ProgessManager.Locked.Contains(game))
            {
                if (currentGameButton.ActionType == Model.OutsideScene.ActionType.PlayLeftRight)
                {										 
                    UnityEngine.Debug.Log("Games Played Completely --> " + GameState.Games.GamesPlayedCompletelyTotal);
                    // Split Brain's locked value follows the count of fully played games, so 3
                    // games give 0.1 × 3 = 0.3. A dampTime of 0 makes SetFloat apply the value at
                    // once.
                    currentGameButton.Sprite.SetFloat(currentGameButton.MenuButtonFramesType.ToString(), 0.1f * GameState.Games.GamesPlayedCompletelyTotal, 0, Time.deltaTime);
                }
                else
                {															
                    UnityEngine.Debug.Log("Levels Played Completely --> " + game.LevelsPlayed.Count);
                    // Other locked games track the levels played in the previous game of the
                    // chain: 4 levels in Odd One Out set Right or Wrong's value to 0.4.
                    currentGameButton.Sprite.SetFloat(currentGameButton.MenuButtonFramesType.ToString(), 0.1f * previousGameToCurGame.LevelsPlayed.Count, 0, Time.deltaTime);
                }
            }
            else
            {                
                // Unlocked games are set by levels played: below 3 the value is 0.4, from 3 on it
                // is 0.3, and Split Brain gets 0.6 either way.
                if (game.LevelsPlayed.Count < 3)
                {
                    if (currentGameButton.ActionType == Model.OutsideScene.ActionType.PlayLeftRight)
                    {
                        currentGameButton.Sprite.SetFloat(currentGameButton.MenuButtonFramesType.ToString(), 0.6f, 0, Time.deltaTime);
                    }
                    else
                    {
                        currentGameButton.Sprite.SetFloat(currentGameButton.MenuButtonFramesType.ToString(), 0.4f, 0, Time.deltaTime);
                    }
                }
                else
                {
                    if (currentGameButton.ActionType == Model.OutsideScene.ActionType.PlayLeftRight)
                    {
                        currentGameButton.Sprite.SetFloat(currentGameButton.MenuButtonFramesType.ToString(), 0.6f, 0, Time.deltaTime);
                    }
                    else
                    {
                        currentGameButton.Sprite.SetFloat(currentGameButton.MenuButtonFramesType.ToString(), 0.3f, 0, Time.deltaTime);
                    }
                }

                UnityEngine.Debug.Log("Stars for Game --> " + game.Stars);
                // The star bar moves in tenths, so 2 stars set 0.2.
                currentGameButton.Bar.SetFloat(currentGameButton.BarFramesType.ToString(), 0.1f * game.Stars, 0, Time.deltaTime);
            }
        }		
    }

	void Update()
	{
        if (IsDisabled)
            return;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameState.PlayClickSound();
            Application.Quit();
        }
		

        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hit = new RaycastHit();

        // A click while the drop-down is open closes it (MenuStates 2) and clears DropDownActive
        // only 0.4 s later. The raycast check below needs DropDownActive false, so it cannot treat
        // the same click as a button press.
        if (DropDownActive && Input.GetMouseButtonDown(0))
        {
            SplitScreenUnlockMenu.SetInteger("MenuStates", 2);
            StartCoroutine(delayDropDownActive());
        };
		
        if (Physics.Raycast(ray, out hit, Mathf.Infinity) && Input.GetMouseButtonDown(0) && DropDownActive == false)
        {
            Debug.Log("Button Pressed");

            Model.OutsideScene.MenuButton menuButton;
            // Buttons are matched by collider GameObject name, so renaming a collider in the scene
            // stops its button from working; unknown names are logged and ignored.
            string hittedButton = hit.collider.name;

            switch (hittedButton)
            {
                case "StroopButton":
                    menuButton = StroopTestButton;
                    break;

                case "BigSmallButton":
                    menuButton = BigSmallButton;
                    break;

                case "OddOneOutButton":
                    menuButton = OddOneOutButton;
                    break;

                case "SpellTestButton":
                    menuButton = SpellTestButton;
                    break;

                case "RightWrongButton":
                    menuButton = RightWrongButton;
                    break;

                case "SplitButton":
                    menuButton = SplitButton;
                    break;

                default:
                    menuButton = null;
                    Debug.Log("No action defined for this button");
                    break;
            }

            if (menuButton != null)
            {
                LoadLevel(menuButton);
            }           
        }

	}

    IEnumerator delayDropDownActive()
    {
        yield return new WaitForSeconds(0.4f);
        DropDownActive = false;
    }
}
