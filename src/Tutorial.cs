/*
 * Shows the tutorial pages for the game chosen in the shared GameState, and leaves for another
 * scene when the player finishes or presses Escape. Start hides all five page sets and turns on
 * the first page of the matching set. Each left click while the pointer is over a 3D collider
 * advances one page, through four pages for the Stroop test and two for the other games. After the
 * last page, IsDone blocks further clicks, and the scene switches to OutsideScene for LeftRight or
 * to MainMenus otherwise.
 */
using System;
using Model;

using UnityEngine;
using UnityEngine.UI;
using Unity3d.Wiki.Patterns;
using Model.TutorialMenu;

public class Tutorial : MonoBehaviour
{
    public GameObject ForwardButton;
	
    public TutorialPages BigSmallPages;
    public TutorialPages OddOneOutPages;
    public TutorialPages RightWrongPages;
    public TutorialPages SpellTestPages;
    public TutorialPages StroopTestPages;

    private Ray ray;
    private RaycastHit hit;

    public TutorialPages CurrentTutorial { get; set; }

    public bool IsDone { get; set; }

    public GameState GameState { get; set; }
		

    // Use this for initialization
    void Start()
    {
        IsDone = false;
        GameState = Singleton<App>.Instance.GameState;
        GameState.PlayMainThemeMusic();	
        BigSmallPages.gameObject.SetActive(false);
        OddOneOutPages.gameObject.SetActive(false);
        RightWrongPages.gameObject.SetActive(false);
        SpellTestPages.gameObject.SetActive(false);
        StroopTestPages.gameObject.SetActive(false);
        GameState.LogCurrentScreen(GameState.CurrentGame.Type.ToString() + " - Tutorial", true);
        // Only these five types pick a page set, and CurrentTutorial must be set by this point
        // because the lines below dereference it.
        switch (GameState.CurrentGame.Type)
        {
            case GameType.StroopTest:
                CurrentTutorial = StroopTestPages;
                break;
            case GameType.BiggerOrSmaller:
                CurrentTutorial = BigSmallPages;
                break;
            case GameType.OddOneOut:
                CurrentTutorial = OddOneOutPages;
                break;
            case GameType.SpellTest:
                CurrentTutorial = SpellTestPages;
                break;
            case GameType.RightOrWrong:
                CurrentTutorial = RightWrongPages;
                break;
        }
        // Turning Page1 on and Page2 off gives both stepping methods a known first page, while
        // Page3 and Page4 are left untouched here.
        CurrentTutorial.Page1.gameObject.SetActive(true);
        CurrentTutorial.Page2.gameObject.SetActive(false);
        CurrentTutorial.gameObject.SetActive(true);
    }

    public void DisplayNextSlideOrClose()
    {
        TutorialPage page1 = CurrentTutorial.Page1;
        TutorialPage page2 = CurrentTutorial.Page2;
        // The active page decides the step: page 1 moves to page 2, and page 2 finishes. If
        // neither is active, the click does nothing.
        if (page1.gameObject.activeInHierarchy)
        {
            page1.gameObject.SetActive(false);
            page2.gameObject.SetActive(true);
        }
        else if (page2.gameObject.activeInHierarchy)
        {
            IsDone = true;	
            // LeftRight returns to OutsideScene, and every other type returns to MainMenus.
            if (Singleton<App>.Instance.GameState.CurrentGame.Type == GameType.LeftRight)
            {
                Application.LoadLevel("OutsideScene");
            }
            else
            {
                // Finishing the BiggerOrSmaller tutorial is what records the CompletedAllTutorials
                // achievement here.
                if (Singleton<App>.Instance.GameState.CurrentGame.Type == GameType.BiggerOrSmaller)
                {
                    Singleton<App>.Instance.GameState.AchievementManager.CompletedAchievement(AchievementType.CompletedAllTutorials, true);
                }
                Application.LoadLevel("MainMenus");
            }
        }
    }

    public void StroopSlides()
    {
        TutorialPage page1 = CurrentTutorial.Page1;
        TutorialPage page2 = CurrentTutorial.Page2;
        TutorialPage page3 = CurrentTutorial.Page3;
        TutorialPage page4 = CurrentTutorial.Page4;
        // Steps the same way as DisplayNextSlideOrClose but over four pages, 1 to 2 to 3 to 4, and
        // finishing from page 4 makes no achievement call.
        if (page1.gameObject.activeInHierarchy)
        {
            page1.gameObject.SetActive(false);
            page2.gameObject.SetActive(true);
        }
        else if (page2.gameObject.activeInHierarchy)
        {
            page2.gameObject.SetActive(false);
            page3.gameObject.SetActive(true);
        }
        else if (page3.gameObject.activeInHierarchy)
        {
            page3.gameObject.SetActive(false);
            page4.gameObject.SetActive(true);
        }
        else if (page4.gameObject.activeInHierarchy)
        {
            IsDone = true;	
            if (Singleton<App>.Instance.GameState.CurrentGame.Type == GameType.LeftRight)
            {
                Application.LoadLevel("OutsideScene");
            }
            else
            {
                Application.LoadLevel("MainMenus");
            }
        }
		
    }

    void Update()
    {
        // Escape is checked before IsDone, so it leaves the scene even after the last page.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<App>.Instance.GameState.PlayClickSound();	
            if (Singleton<App>.Instance.GameState.CurrentGame.Type == GameType.LeftRight)
            {
                Application.LoadLevel("OutsideScene");
            }
            else
            {
                Application.LoadLevel("MainMenus");
            }
        }
        // After the last page, clicks are ignored while the next scene loads.
        if (IsDone)
        {
            return;
        }
        else
        {		
            // Physics.Raycast only detects 3D colliders, so a click advances the tutorial only
            // when the pointer is over one, and a click over empty space does nothing.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);		
            hit = new RaycastHit();
			
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                if (Input.GetMouseButtonDown(0))
                {	
                    Singleton<App>.Instance.GameState.PlayClickSound();
                    // The Stroop test's four-page tutorial has its own stepping method.
                    if (Singleton<App>.Instance.GameState.CurrentGame.Type == GameType.StroopTest)
                    {
                        StroopSlides();
                    }
                    else
                    {
                        DisplayNextSlideOrClose();
                    }
                }
            }
        }
    }
}
