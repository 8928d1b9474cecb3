using UnityEngine;

namespace Model.Scoring
{
	/// <summary>
	/// Represents a collection of overall actions that can be taken at the end of a game play
	/// </summary>
	public class ActionButtons : MonoBehaviour 
	{
	    /// <summary>
	    /// Inspector references to the end-of-game buttons. Unassigned fields stay null.
	    /// </summary>
	    public ActionButton RateButton;
	    public ActionButton ShareButton;
	    public ActionButton BackButton;
	    public ActionButton LeaderboardButton;
	    public ActionButton RetryButton;
	    public ActionButton TwitterButton;
	    public ActionButton FacebookButton;
	
		// Use this for initialization
		void Start ()
		{
		
    	}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

	}
}
