/*
 * Runs the levels menu for the current game. On Start it takes the shared GameState from the App
 * singleton, starts the theme music, logs the screen, advances the current game's level progress
 * and then draws the three level buttons. UpdateButtonsToCurrentState chooses a locked or unlocked
 * sprite for each level and the next game in a fixed chain. It also highlights the first unlocked
 * level not yet played and keeps the next-game button disabled while such a level exists.
 * LoadAndPlayLevel checks the lock before LoadGameLevel maps the game type to a scene, and
 * ForwardButtonPressed switches GameState to NextGame.
 */
using UnityEngine;
using Unity3d.Wiki.Patterns;
using Model;
using UnityEngine.UI;


public class MainMenus : MonoBehaviour
{
	public VerticalLayoutGroup PanelLevel1;
	public VerticalLayoutGroup PanelLevel2; 
	public VerticalLayoutGroup PanelLevel3;

	public Button ButtonLevel1, ButtonLevel2, ButtonLevel3;
	public Animator AnimationLevel1Bar, AnimationLevel2Bar, AnimationLevel3Bar;

	public Button PurchaseButton, LeaderboardButton;
		
	public Sprite LockedLevelImage;
	public Sprite[] LevelOffImagesRightWrong;
	public Sprite[] LevelOffImagesSpellTest;
	public Sprite[] LevelOffImagesOddOneOut;
	public Sprite[] LevelOffImagesBigSmall;
	public Sprite[] LevelOffImagesStroop;
	public Sprite[] LevelOnImagesRightWrong;
	public Sprite[] LevelOnImagesSpellTest;
	public Sprite[] LevelOnImagesOddOneOut;
	public Sprite[] LevelOnImagesBigSmall;
	public Sprite[] LevelOnImagesStroop;

	public AudioSource audioSource;
	public AudioClip[] audioClip;
	public AudioClip MainClick, NotAvailableClick;
	public Animator AnimatorNextActionLevel1,AnimatorNextActionLevel2, AnimatorNextActionLevel3, AnimatorNextGameButton;
	public Button NextGameButton;
	public Game NextGame;
	public GameState GameState { get; set; }
	void Start ()
	{
		// GameState is assigned here before anything else. The other methods read it, so they rely
		// on Start having run.
		GameState = Singleton<App>.Instance.GameState;
		GameState.PlayMainThemeMusic();
		GameState.LogCurrentScreen(GameState.CurrentGame.Type.ToString() + " - Levels Menu", true);
		PurchaseButton.gameObject.SetActive(GameState.IsShowPurchaseIcon);
		// UpdateProgress has to run before the buttons are drawn, because the button code reads
		// the Locked stack that the progress update pops levels out of.
		UpdateProgress();
		UpdateButtonsToCurrentState();
	}

	/// <summary>
	/// Each LevelOff/LevelOn array is indexed 0 to 2 by level, so each must hold at least three
	/// sprites. For example, in StroopTest with only level 1 unlocked, button 1 gets
	/// LevelOnImagesStroop[0] and buttons 2 and 3 get LevelOffImagesStroop[1] and [2].
	/// </summary>
	public void UpdateButtonsToCurrentState()
	{
		var level1 = GameState.CurrentGame.Levels [0];
		var level2 = GameState.CurrentGame.Levels [1];
		var level3 = GameState.CurrentGame.Levels [2];
		var isLevel1Locked = GameState.CurrentGame.ProgressManager.Locked.Contains(level1);
		var isLevel2Locked = GameState.CurrentGame.ProgressManager.Locked.Contains(level2);
		var isLevel3Locked = GameState.CurrentGame.ProgressManager.Locked.Contains (level3);

		// The next-game chain is StroopTest to SpellTest to OddOneOut to RightOrWrong to
		// BiggerOrSmaller to LeftRight. Any type without a case throws here, before any highlight
		// or bar is updated.
		switch (GameState.CurrentGame.Type)
		{
		case GameType.StroopTest:
			ButtonLevel1.image.sprite = isLevel1Locked ? LevelOffImagesStroop[0] : LevelOnImagesStroop[0];
			ButtonLevel2.image.sprite = isLevel2Locked ? LevelOffImagesStroop[1] : LevelOnImagesStroop[1];
			ButtonLevel3.image.sprite = isLevel3Locked ? LevelOffImagesStroop[2] : LevelOnImagesStroop[2];
			NextGame = GameState.Games.Find (GameType.SpellTest);
			break;
		case GameType.SpellTest:
			ButtonLevel1.image.sprite = isLevel1Locked ? LevelOffImagesSpellTest[0] : LevelOnImagesSpellTest[0];
			ButtonLevel2.image.sprite = isLevel2Locked ? LevelOffImagesSpellTest[1] : LevelOnImagesSpellTest[1];
			ButtonLevel3.image.sprite = isLevel3Locked ? LevelOffImagesSpellTest[2] : LevelOnImagesSpellTest[2];
			NextGame = GameState.Games.Find (GameType.OddOneOut);
			break;
		case GameType.OddOneOut:
			ButtonLevel1.image.sprite = isLevel1Locked ? LevelOffImagesOddOneOut [0] : LevelOnImagesOddOneOut [0];
			ButtonLevel2.image.sprite = isLevel2Locked ? LevelOffImagesOddOneOut [1] : LevelOnImagesOddOneOut [1];
			ButtonLevel3.image.sprite = isLevel3Locked ? LevelOffImagesOddOneOut [2] : LevelOnImagesOddOneOut [2];
			NextGame = GameState.Games.Find (GameType.RightOrWrong);
			break;
		case GameType.RightOrWrong:
			ButtonLevel1.image.sprite = isLevel1Locked ? LevelOffImagesRightWrong [0] : LevelOnImagesRightWrong [0];
			ButtonLevel2.image.sprite = isLevel2Locked ? LevelOffImagesRightWrong [1] : LevelOnImagesRightWrong [1];
			ButtonLevel3.image.sprite = isLevel3Locked ? LevelOffImagesRightWrong [2] : LevelOnImagesRightWrong [2];
			NextGame = GameState.Games.Find (GameType.BiggerOrSmaller);
			break;
		case GameType.BiggerOrSmaller:
			ButtonLevel1.image.sprite = isLevel1Locked ? LevelOffImagesBigSmall [0] : LevelOnImagesBigSmall [0];
			ButtonLevel2.image.sprite = isLevel2Locked ? LevelOffImagesBigSmall [1] : LevelOnImagesBigSmall [1];
			ButtonLevel3.image.sprite = isLevel3Locked ? LevelOffImagesBigSmall [2] : LevelOnImagesBigSmall [2];
			NextGame = GameState.Games.Find (GameType.LeftRight);
			break;
		default:
			throw new System.Exception ("Menu Type Doesn't Exist");
		}
		if (GameState.CurrentGame.Type == GameType.LeftRight)
		{
			NextGameButton.gameObject.SetActive (false);
		}
		else {
			NextGameButton.gameObject.SetActive (true);

			// The branches are tested in order, so at most one level gets the Highlight flag. For
			// example, if level 1 is played and level 2 is unlocked but unplayed, level 2 is
			// highlighted and the next-game button is disabled.
			if (!isLevel1Locked && !GameState.CurrentGame.LevelsPlayed.Contains (level1)) {
				AnimatorNextActionLevel1.SetBool ("Highlight", true);
				NextGameButton.interactable = false;
				AnimatorNextGameButton.SetBool ("Disabled", true);
			} else if (!isLevel2Locked && !GameState.CurrentGame.LevelsPlayed.Contains (level2)) {
				AnimatorNextActionLevel2.SetBool ("Highlight", true);
				NextGameButton.interactable = false;
				AnimatorNextGameButton.SetBool ("Disabled", true);
			} else if (!isLevel3Locked && !GameState.CurrentGame.LevelsPlayed.Contains (level3)) {
				AnimatorNextActionLevel3.SetBool ("Highlight", true);
				NextGameButton.interactable = false;
				AnimatorNextGameButton.SetBool ("Disabled", true);
			} else if (!isLevel3Locked && GameState.CurrentGame.LevelsPlayed.Contains (level3)) {
				if (!NextGame.IsLevelPlayed) {
					Debug.Log ("Should be showing MOVING IMAGE");
					AnimatorNextGameButton.SetBool ("Pulse", true);
				} else {
					Debug.Log ("Should be showing NON MOVING IMAGE");
					NextGameButton.interactable = true;
					AnimatorNextGameButton.SetBool ("Idle", true);
				}
			}
		}
		// The bar parameter is 0.1 per star with a damp time of zero. For example, 3 stars sets
		// ShortBarFrames to 0.3.
		AnimationLevel1Bar.SetFloat("ShortBarFrames", 0.1f * level1.Stars, 0, Time.deltaTime);
		AnimationLevel2Bar.SetFloat("ShortBarFrames", 0.1f * level2.Stars, 0, Time.deltaTime);
		AnimationLevel3Bar.SetFloat("ShortBarFrames", 0.1f * level3.Stars, 0, Time.deltaTime);

	}
	
	public void UpdateProgress()
	{
		// Update keeps moving the top of Locked onto Unlocked for as long as IsNextUnLocked holds,
		// so several levels can unlock in one call.
		var l = GameState.CurrentGame.ProgressManager;
		l.Update ();
	}
	
	public void LoadGameLevel (LevelType levelType)
	{
		// An interstitial request is issued before the scene switch. AdManager ignores it if one
		// is already requested or ready.
		GameState.RequestInterstitialAd ();
		string gameSceneName = string.Empty;

		switch (GameState.CurrentGame.Type) 
		{
			case GameType.StroopTest:
			gameSceneName = "Stroop";
			break;
			case GameType.BiggerOrSmaller:
			gameSceneName = "BigSmall";
			break;
			case GameType.OddOneOut:
			gameSceneName = "OddOneOut";
			break;
			case GameType.SpellTest:
			gameSceneName = "SpellTest";
			break;
			case GameType.RightOrWrong:
			gameSceneName = "RightWrong";
			break;
		default:
			throw new System.Exception ("Menu Type Not Recognized");

		}
		// The current level must be set first, because marking it played and the log line below
		// both read CurrentLevel. When the capability flag is false, a level counts as played as
		// soon as it starts.
		GameState.SetCurrentLevel (levelType);
		if (!GameState.Capabilities.IsPlayedRequiresEntireLevelPlayed)
		{
			GameState.MarkCurrentLevelAsPlayed ();
		}
		GameState.PauseMainThemeMusic ();
		GameState.LogCurrentScreen (GameState.CurrentGame.Type.ToString() + " - " + GameState.CurrentLevel.Type.ToString() + " - Play", false);
		GameState.LogGameLevelStarted();
		
		// Loading the scene ends this menu, so every state change has to come before this call.
		Application.LoadLevel (gameSceneName);
	}
	
	public void LoadAndPlayLevel (int level)
	{

		// The int is cast straight to LevelType, so the button arguments must match the enum's
		// numeric values. Nothing checks the range.
		LevelType levelType = (LevelType)(level);
		// A locked level plays the error sound, shows a message and returns without loading
		// anything.
		if (GameState.IsLevelLocked (GameState.CurrentGame, levelType)) {
			GameState.PlayErrorSound ();
			GameState.DisplayMessage ("Level Locked", "Play the colored level to unlock the next level.", "Okay");
			return;

		} else {
			GameState.PlayClickSound ();
		}
		LoadGameLevel (levelType);
	}

	private void LoadOtherScene(string sceneName)
	{
		GameState.PlayClickSound ();
		Application.LoadLevel (sceneName);
	}

	public bool LoadingLevel{ get; set; } 

	public void HelpButtonPressed()
	{
		LoadOtherScene ("Tutorial");
	}

	public void BackButtonPressed()
	{
		// The current game is cleared before going back, so the outside scene starts with no game
		// selected.
		GameState.ClearCurrentGame ();
		LoadOtherScene ("OutsideScene");
	}

	public void ScoresButtonPressed()
	{
		LoadOtherScene ("ScoreKeep");
	}

	public void NoAdsButtonPressed()
	{
		LoadOtherScene ("IAP");
	}

	void Update()
	{
		// The Escape key takes the same path as the back button.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			
			GameState.PlayClickSound ();
			GameState.ClearCurrentGame ();
			LoadOtherScene ("OutsideScene");
		}
	}
	public void ForwardButtonPressed()
	{
		// This updates the progress manager held on GameState itself, not the current game's level
		// manager, before checking whether NextGame is locked.
		GameState.ProgessManager.Update ();
		if (GameState.IsGameLocked (NextGame.Type)) {
			GameState.PlayErrorSound ();
			return;
		} else {
			GameState.PlayClickSound ();
			GameState.PauseMainThemeMusic ();
			// After these two calls, GameState.CurrentGame is the next game. The checks below read
			// that game.
			Singleton<App>.Instance.GameState.ClearCurrentGame ();
			Singleton<App>.Instance.GameState.SetCurrentGame (NextGame.Type);
			// A non-LeftRight game played for the first time goes to Tutorial once and its flag is
			// cleared. Otherwise LeftRight loads SplitScreen, and any other game reloads
			// MainMenus, whose Start redraws the menu for the new game.
			if (GameState.CurrentGame.IsFirstTimeToPlay && GameState.CurrentGame.Type != GameType.LeftRight) {
				GameState.CurrentGame.IsFirstTimeToPlay = false;
				Application.LoadLevel ("Tutorial");

			} else {
				GameState.RequestInterstitialAd();
				if (NextGame.Type == GameType.LeftRight) {
					Application.LoadLevel ("SplitScreen");
				} else
					Application.LoadLevel ("MainMenus");	
			}
		}


	}
}
