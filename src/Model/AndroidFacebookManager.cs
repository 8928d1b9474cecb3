/*
 * Runs Facebook sharing on Android through the Prime31 plugin in three steps: a read-permission
 * login, then a reauthorization that asks for publish_actions, then the share dialog. The
 * constructor initialises the plugin and subscribes to the plugin's static events, which move
 * SessionState and ReauthorizationState forward. Share reads those two states to decide which step
 * to start. The steps finish asynchronously, so each step only sets its state to Attempting and
 * then waits for its event.
 */
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

namespace Model {
public class AndroidFacebookManager : AbstractFacebookManager {
    /// <summary>
    /// Sent as the description field of the share dialog.
    /// </summary>
    private const string postText = "No way you are smarter than me! Try to beat my score and gain some major brain power with Achieve - Brain Training!";
    private const string postLink = "http://norvibex.com/achieve/";
    private const string postTextWithLink = "No way you are smarter than me! Try to beat my score and gain some major brain power with Achieve - Brain Training! http://norvibex.com/achieve/";

    public AndroidFacebookManager() {
        Debug.Log("Facebook -> Initialization");
        FacebookAndroid.init(true);
        // Restricts login to the plugin's SSO_ONLY behaviour.
        FacebookAndroid.setSessionLoginBehavior(FacebookSessionLoginBehavior.SSO_ONLY);

        // Both states start at None, so the first Share call goes to Login.
        SessionState = Model.SessionState.None;
        ReauthorizationState = Model.ReauthorizationState.None;

        // When a login started by Login succeeds, the session becomes Success and publish rights
        // are requested at once. A session that reopens while already Success shares only if
        // publish_actions was already recorded.
        FacebookManager.sessionOpenedEvent += () => {
            Debug.Log("Facebook -> Session Opened Event");
            if(SessionState == Model.SessionState.Attempting) {
                SessionState = Model.SessionState.Success;
                Debug.Log("Facebook -> Attempt to gain more access");
                DoReauthorization();
            } else if(SessionState == Model.SessionState.Success && CanPublish()) {
                Debug.Log("Facebook -> We have enough permission, do actual sharing");
                DoActualShare();
            }
        };

        // Refreshes the permission flags from the session. If publish_actions is still absent,
        // success is turned into Fail, so the next Share call asks for it again.
        FacebookManager.reauthorizationSucceededEvent += () => {
            ReauthorizationState = Model.ReauthorizationState.Success;
            Debug.Log("Facebook -> Reauthorization Succeeded Event");
            UpdatePermissions();
            if(CanPublish()) {
                Debug.Log("Facebook -> We have enough permission, do actual shareing");
                DoActualShare();
            } else {
                Debug.Log("Facebook -> Not enough permission, user may have cancelled allowing");
                ReauthorizationState = Model.ReauthorizationState.Fail;
            }
        };

        // Fail makes the next Share call retry Login instead of waiting.
        FacebookManager.loginFailedEvent += (error) => {
            SessionState = Model.SessionState.Fail;
            Debug.LogError("Facebook -> Login Failed Event: " + error.message);
        };

        // Fail makes the next Share call retry DoReauthorization.
        FacebookManager.reauthorizationFailedEvent += (error) => {
            ReauthorizationState = Model.ReauthorizationState.Fail;
            Debug.LogError("Facebook -> Unable to Reauthorize -> " + error.message);
        };
    }

    public SessionState SessionState {
        get; private set;
    }

    public ReauthorizationState ReauthorizationState {
        get; private set;
    }

    /// <summary>
    /// With publish rights it shares at once; otherwise it starts or waits on the pending step.
    /// Example: a first call from None runs Login, the login event triggers reauthorization, and a
    /// reauthorization that grants publish_actions opens the dialog, so one Share call can drive
    /// the whole chain. A second call made while either step is Attempting does nothing.
    /// </summary>
    public override void Share() {
        if(CanPublish()) {
            Debug.Log("Facebook -> User has permissions, do the post");
            DoActualShare();
        } else {
            Debug.Log("User does not have enough permissions yet");
            switch(SessionState) {
            case Model.SessionState.None:
                Debug.Log("Facebook -> Attempt to login.");
                Login();
                break;
            case Model.SessionState.Attempting:
                Debug.Log("Facebook -> User is trying to login already. Do nothing.");
                break;
            case Model.SessionState.Success:
                Debug.Log("Facebook -> User logged in.");
                // A ReauthorizationState of None matches no case here, so no action is taken.
                switch(ReauthorizationState) {
                case Model.ReauthorizationState.Attempting:
                    Debug.Log("Facebook -> User is trying to reauthorize already. Do nothing.");
                    break;
                case Model.ReauthorizationState.Success:
                    Debug.Log("Facebook -> User Reauthorized, attempt to share");
                    DoActualShare();
                    break;
                case Model.ReauthorizationState.Fail:
                    Debug.Log("Facebook -> Attempting to Reauthorize user, attempt to share");
                    DoReauthorization();
                    break;
                }
                break;
            case Model.SessionState.Fail:
                Debug.Log("Facebook -> User's previous attempt to login failed, retry");
                Login();
                break;
            }
        }
    }

    /// <summary>
    /// Asks only for the email read permission; publish rights are requested separately afterwards
    /// in DoReauthorization.
    /// </summary>
    private void Login() {
        SessionState = Model.SessionState.Attempting;
        var permissions = new string[] { "email" };
        FacebookAndroid.loginWithReadPermissions(permissions);
    }

    private void UpdatePermissions() {
        // Reads the session permissions once for each flag. publish_stream is recorded, but
        // CanPublish does not use it.
        HasPublishPermission = FacebookAndroid.getSessionPermissions().Contains("publish_stream");
        HasPublishActions = FacebookAndroid.getSessionPermissions().Contains("publish_actions");
        Debug.Log("Facebook -> Has Publish Permission: " + HasPublishPermission);
        Debug.Log("Facebook -> Has Publish Actions: " + HasPublishActions);
	}

	/// <summary>
	/// Only publish_actions counts. The flag starts false and is refreshed only in
	/// UpdatePermissions, so it stays false until a reauthorization succeeds.
	/// </summary>
	private bool CanPublish() {
		return HasPublishActions;
	}

    private void DoReauthorization() {
        ReauthorizationState = Model.ReauthorizationState.Attempting;
        var permissions = new string[] { "publish_actions" };
        // Requests publish_actions with the default audience set to friends.
        FacebookAndroid.reauthorizeWithPublishPermissions(permissions, FacebookSessionDefaultAudience.FRIENDS);
    }

    /// <summary>
    /// Checks the permission again because this method is also reached from the event handlers;
    /// without the permission it only logs.
    /// </summary>
    private void DoActualShare() {
        if(CanPublish()) {
            Debug.Log("Facebook -> Last Check -> We have enough permission, do actual sharing");

            var postParams = new Dictionary<string, object>()
            {
                { "link", postLink  },
                { "name", "Achieve - Brain Training" },
                { "picture", "http://norvibex.com/wp-content/uploads/2014/09/ABT-icon-600x600.png" },
                { "caption", "by NorviBex"  },
                { "description", postText },
            };
            // Opens the plugin's share dialog with the link, name, picture, caption and
            // description fields.
            FacebookAndroid.showFacebookShareDialog(postParams);
        } else {
            Debug.Log("Facebook -> Last Check -> Not enough permission, user may have cancelled allowing");
        }
    }
}
}
