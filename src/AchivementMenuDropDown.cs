/*
 * Shows a star-achievement slide when the current level's star count rises after scoring, and
 * drives an Animator through an integer state to do it. Start caches the shared game state and
 * this object's Animator, then GetScoreToEnableAchivement compares the stars before and after a
 * refresh. On a gain it activates the slide for the new count, flags the Scoring component and
 * sets the drop-down state. Update pushes animationStates into the Animator's "MenuStates"
 * parameter every frame, and CloseClicked switches it to the pull-back state.
 */
using UnityEngine;
using System.Collections;

public class AchivementMenuDropDown : MonoBehaviour{

    public Model.GameState GameState { get; set; }
    public int animationStates = 0;

    private int currentScore;
    public Animator stateMachine;

    public GameObject AchivementSlideOne;
    public GameObject AchivementSlideTwo;
    public GameObject AchivementSlideThree;

    public Scoring AchivementBool;
    
    public int starCount;
    /// <summary>
    /// Static, so these two values are shared by all instances of this class rather than held per
    /// menu.
    /// </summary>
    public static int starsBefore;
    public static int starsAfter;

    public void Start(){
        GameState = Unity3d.Wiki.Patterns.Singleton<Model.App>.Instance.GameState;
        stateMachine = this.gameObject.GetComponent<Animator>();
        // Reset before the star check, so a level with no star gain leaves the menu in the waiting
        // state 0.
        animationStates = 0;

        GetScoreToEnableAchivement();

    }

    // Update is called once per frame
    public void Update () 
    {

        switch (animationStates)
        {
            case 0: //default = waiting
                {
                    stateMachine.SetInteger("MenuStates", 0);
                    break;
                }
            case 1: //case 1 = drop down
                {
                
                    stateMachine.SetInteger("MenuStates",1);
                  	break;
                }
            case 2: //case 2 = pull back up
                {
            
                    stateMachine.SetInteger("MenuStates", 2);
                    // Started on every frame while the state stays 2; waitforAnimation only waits
                    // 0.6 seconds and changes no state.
                    StartCoroutine(waitforAnimation());
                    break;
                }
        }
    }

    public void GetScoreToEnableAchivement() 
    {
        currentScore = GameState.CurrentScore.Value;
        // Stars is read before and after RefreshCurrentLevelStars, so a gain shows up as
        // starsBefore < starsAfter; starCount and starsAfter hold the same refreshed value.
        starsBefore = GameState.CurrentLevel.Stars;
        GameState.RefreshCurrentLevelStars();
        starCount = GameState.CurrentLevel.Stars;
        starsAfter = GameState.CurrentLevel.Stars;
 
        
        Debug.Log("Achievement Menu Drop Down -> Stars Before: " + starsBefore.ToString());
        Debug.Log("Achievement Menu Drop Down -> Stars Current: " + starCount.ToString());
        Debug.Log("Achievement Menu Drop Down -> Stars After: " + starsAfter.ToString());
        
        //started at 0, and maybe ended at 1
        if (starsBefore < starsAfter && starCount == 1) 
        {
            // Only the final count picks the slide: stars going from 0 to 1 show slide one, and 1
            // to 3 shows slide three. With no gain, or a count outside 1 to 3, nothing is shown
            // and the state stays 0.
            AchivementBool.AchivementWon = true;
            AchivementSlideOne.SetActive(true);
            animationStates = 1;
        }
        //started at 1, and maybe ended at 2
        else if (starsBefore < starsAfter && starCount == 2)
        {

            AchivementBool.AchivementWon = true;
            AchivementSlideTwo.SetActive(true);
            animationStates = 1;
        }
        ////started at 2, and maybe ended at 3
        else if (starsBefore < starsAfter && starCount == 3)
        {

            AchivementBool.AchivementWon = true;
            AchivementSlideThree.SetActive(true);
            animationStates = 1;
        }

        // no achivements

    }

    public void CloseClicked() 
    {
        // State 2 makes Update set MenuStates to 2 to pull the menu back up, and the flag set when
        // a slide was shown is cleared.
        animationStates = 2;
        AchivementBool.AchivementWon = false;
        
    }

    public IEnumerator waitforAnimation()
    {
        yield return new WaitForSeconds(.6f);
    }
} 
