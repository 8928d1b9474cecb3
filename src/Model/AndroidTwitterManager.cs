/*
 * Shares a score on Twitter through the Android plugin, logging the player in first when needed.
 * The constructor stores the keys and the screenshot source, attaches the handlers by setting
 * IsActive, and then starts the plugin. The initialized event either opens the login dialog or
 * posts at once. Share and a successful login both lead to PostTweet, which attaches the stored
 * screenshot when its file exists. IsAttemptingToLoginAlready blocks repeat Share calls while a
 * login is open, and the success, login-failure and request-failure handlers all clear it.
 */
using UnityEngine;
using Unity3d.Wiki.Patterns;

namespace Model
{
	public class AndroidTwitterManager : AbstractTwitterManager
	{
		private const string postText = "No way you can beat my score! Gain some major brain power with Achieve - Brain Training!";
		private const string postLink = "http://www.brain-training.example/achieve/";
		private const string postTextWithLink = "No way you can beat my score! Gain some major brain power with Achieve - Brain Training! http://www.brain-training.example/achieve/";
		
		/// <summary>
		/// Set when Share opens the login dialog; while it is true, further Share calls return
		/// without doing anything.
		/// </summary>
		public bool IsAttemptingToLoginAlready = false;

		public AndroidTwitterManager (string consumerKey, string consumerSecret, ScreenShotManager screenShotManager)
		{
			ConsumerKey = consumerKey;
			ConsumerSecret = consumerSecret;
			ScreenShot = screenShotManager;

			Debug.Log ("Twitter -> Initializing (" + consumerKey + ")");
			// Setting this before init means the handlers are already attached when the plugin
			// raises events in response to init.
			IsActive = true;
			TwitterAndroid.init (ConsumerKey, ConsumerSecret, "twitterplugin");
		}

		private bool _IsActive = false;

		public bool IsActive 
		{ 
			get
			{
				return _IsActive;
			} 
			// Each true assignment adds one more subscription to every event, so setting it true
			// twice makes each handler run twice; a false assignment removes one subscription.
			set
			{
				_IsActive = value;
				
				if (_IsActive)
				{
					TwitterManager.twitterInitializedEvent += twitterInitializedEvent;
					TwitterManager.loginSucceededEvent += LoginSucceeded;
					TwitterManager.loginFailedEvent += LoginFailed;
					TwitterManager.requestDidFinishEvent += RequestDidFinishEvent;
					TwitterManager.requestDidFailEvent += RequestDidFailEvent;
					TwitterManager.tweetSheetCompletedEvent += TweetSheetCompletedEvent;
				}
				else
				{
					TwitterManager.twitterInitializedEvent -= twitterInitializedEvent;
					TwitterManager.loginSucceededEvent -= LoginSucceeded;
					TwitterManager.loginFailedEvent -= LoginFailed;
					TwitterManager.requestDidFinishEvent -= RequestDidFinishEvent;
					TwitterManager.requestDidFailEvent -= RequestDidFailEvent;
					TwitterManager.tweetSheetCompletedEvent -= TweetSheetCompletedEvent;
				}
			}
		}

		void twitterInitializedEvent()
		{
			Debug.Log ("Initialized Twitter!");
			if (!TwitterAndroid.isLoggedIn ()) {
				TwitterAndroid.showLoginDialog(false);
			} else {
				PostTweet();
				IsAttemptingToLoginAlready = false;
			}
		}
		
		public void LoginSucceeded( string username )
		{
			Debug.Log( "Successfully logged in to Twitter: " + username );

			IsAttemptingToLoginAlready = false;
			PostTweet ();
		}
		
		public void LoginFailed( string error )
		{
			Debug.Log ("Twitter -> login failed: " + error);
			IsAttemptingToLoginAlready = false;
		}  
		
		
		public void RequestDidFailEvent( string error )
		{
			Debug.Log("Twitter -> RequestDidFailEvent: " + error);
			IsAttemptingToLoginAlready = false;
		}
		
		
		
		public void RequestDidFinishEvent( object result )
		{
			// Only a non-null result shows the confirmation message; a null result is ignored.
			if( result != null )
			{
				Debug.Log ("Twitter -> RequestDidFinishEvent");
				App.Instance.GameState.DisplayMessage("Shared!", "Score tweeted to your followers.", "Okay");
			}
		}
		
		
		// this is called when our composition sheet is dismissed
		public void TweetSheetCompletedEvent( bool didSucceed )
		{
			Debug.Log ("Twitter -> tweetSheetCompletedEvent didSucceed: " + didSucceed);
			Debug.Log( "Twitter -> Did Succeed: " + didSucceed );
		}
		
		
		public override void Share()
		{
			Debug.Log ("Twitter -> Attempting to Share");

			if (IsAttemptingToLoginAlready)
			{
				Debug.Log ("Twitter -> Login already being attempted");
				return;
			}
			
			if( !TwitterAndroid.isLoggedIn() )
			{
				Debug.Log ("Twitter -> User is not logged in. Attempting to Login");
				IsAttemptingToLoginAlready = true;
				TwitterAndroid.showLoginDialog( false );
			}
			else
			{
				PostTweet();
			}
		}


		public void PostTweet()
		{
			Debug.Log ("Twitter -> Attempting to post tweet");
			
			// post a status update
			if( TwitterAndroid.isLoggedIn() )
			{
				Debug.Log ("Twitter -> User is Logged In");
				// IsImageStored is checked first because reading Image throws when the file is
				// missing.
				if (ScreenShot != null && ScreenShot.IsImageStored)
				{
					Debug.Log ("Twitter -> Posting with Screen Capture");
					TwitterAndroid.postStatusUpdate(postTextWithLink, ScreenShot.Image);
				}
				else
				{
					Debug.Log ("Twitter -> Posting w/o Screen Capture");
					TwitterAndroid.postStatusUpdate (postTextWithLink);
				}
				IsAttemptingToLoginAlready = false;
			}
			else
			{
				Debug.Log ("Twitter -> User not logged in. Attempting to login.");
				// Unlike Share, this path does not set IsAttemptingToLoginAlready, so Share can
				// still start another login while this dialog is open.
				TwitterAndroid.showLoginDialog(false);
			}
		}
	}
}
