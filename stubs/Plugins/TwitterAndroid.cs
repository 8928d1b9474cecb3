// Stand-in for the Prime31 Twitter Android plug-in (TwitterAndroid and TwitterManager): a local
// user logs in, and a status update is put on the device's screen as the tweet.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TwitterAndroid
{
    private const string LocalUserName = "local_user";

    private static bool initialized;
    private static string loggedInUser;

    /// <summary>
    /// The keys are ignored and initialization succeeds at once, raising its event before this call
    /// returns.
    /// </summary>
    public static void init(string consumerKey, string consumerSecret, string callbackUrlScheme)
    {
        initialized = true;
        Debug.Log("TwitterAndroid -> initialized (callback scheme " + callbackUrlScheme + ")");
        TwitterManager.RaiseTwitterInitialized();
    }

    public static bool isLoggedIn()
    {
        return loggedInUser != null;
    }

    /// <summary>
    /// No dialog or browser appears: the fixed local user is logged in at once, and this fails only
    /// when init was never called.
    /// </summary>
    public static void showLoginDialog(bool useExternalBrowserForAuthentication)
    {
        if (!initialized)
        {
            TwitterManager.RaiseLoginFailed("Twitter is not initialized");
            return;
        }

        loggedInUser = LocalUserName;
        Engine.Show("Twitter: logged in as @" + loggedInUser);
        TwitterManager.RaiseLoginSucceeded(loggedInUser);
    }

    public static void postStatusUpdate(string status)
    {
        Post(status, null);
    }

    public static void postStatusUpdate(string status, byte[] image)
    {
        Post(status, image);
    }

    internal static void Reset()
    {
        initialized = false;
        loggedInUser = null;
    }

    private static void Post(string status, byte[] image)
    {
        if (!isLoggedIn())
        {
            TwitterManager.RaiseRequestDidFail("Not logged in to Twitter");
            return;
        }

        string tweet = "Tweet by @" + loggedInUser + ": " + status;
        if (image != null)
        {
            tweet += " (with image, " + image.Length + " bytes)";
        }
        Engine.Show(tweet);

        Dictionary<string, object> result = new Dictionary<string, object>();
        result["user"] = loggedInUser;
        result["text"] = status;
        result["imageBytes"] = image == null ? 0 : image.Length;
        // The result is a three-entry dictionary of user, text and image size, not the response
        // the Twitter API sends.
        TwitterManager.RaiseRequestDidFinish(result);
    }
}

public static class TwitterManager
{
    public static event Action twitterInitializedEvent;
    public static event Action<string> loginSucceededEvent;
    public static event Action<string> loginFailedEvent;
    public static event Action<object> requestDidFinishEvent;
    public static event Action<string> requestDidFailEvent;
    // Never raised here (nothing in this stand-in fails that way); src only subscribes.
#pragma warning disable 0414
    public static event Action<bool> tweetSheetCompletedEvent;
#pragma warning restore 0414

    internal static void RaiseTwitterInitialized()
    {
        if (twitterInitializedEvent != null)
        {
            twitterInitializedEvent();
        }
    }

    internal static void RaiseLoginSucceeded(string username)
    {
        if (loginSucceededEvent != null)
        {
            loginSucceededEvent(username);
        }
    }

    internal static void RaiseLoginFailed(string error)
    {
        if (loginFailedEvent != null)
        {
            loginFailedEvent(error);
        }
    }

    internal static void RaiseRequestDidFinish(object result)
    {
        if (requestDidFinishEvent != null)
        {
            requestDidFinishEvent(result);
        }
    }

    internal static void RaiseRequestDidFail(string error)
    {
        if (requestDidFailEvent != null)
        {
            requestDidFailEvent(error);
        }
    }

    internal static void Reset()
    {
        twitterInitializedEvent = null;
        loginSucceededEvent = null;
        loginFailedEvent = null;
        requestDidFinishEvent = null;
        requestDidFailEvent = null;
        tweetSheetCompletedEvent = null;
    }
}
