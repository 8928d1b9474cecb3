/*
 * Click handler that opens the external leaderboard through the App singleton's game state. It
 * does so only when the capability flag allows it and the player is signed in; otherwise it only
 * logs.
 */
using UnityEngine;
using Unity3d.Wiki.Patterns;
using Model;

namespace Model.OutsideScene
{
	public class LeaderboardButton : MonoBehaviour
	{

		// Use this for initialization
		void Start ()
		{
		
		}
		
		public void LeaderboardClick()
		{
			Debug.Log ("LeaderboardButton -> Attempting to display leaderboard");
			var isExternalLeaderboardCapable = Singleton<App>.Instance.GameState.Capabilities.IsExternalLeaderBoardCapable;
			if (isExternalLeaderboardCapable)
			{
				Debug.Log ("LeaderboardButton -> Capable");
				// The direct cast needs LeaderboardManager to be a GooglePlayLeaderboardManager;
				// any other type throws InvalidCastException before the sign-in check runs.
				if (((GooglePlayLeaderboardManager)Singleton<App>.Instance.GameState.LeaderboardManager).IsSignedIn()) 
				{
					Debug.Log ("LeaderboardButton -> User is signed in. Displaying Leaderboard");
					Singleton<App>.Instance.GameState.LeaderboardManager.ShowLeaderboards();
				}
				else
				{
					Debug.Log("LeaderboardButton -> User NOT signed in.");
				}
				
			}
		}
	}
}
