// Stand-in for the Prime31 Facebook Android plug-in (FacebookAndroid, FacebookManager and their
// enums): login and reauthorization grant the permissions asked for (unless a test has the user
// decline the publish permission), and the share dialog puts the post on the device's screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum FacebookSessionLoginBehavior
{
    SSO_WITH_FALLBACK,
    SSO_ONLY
}

public enum FacebookSessionDefaultAudience
{
    FRIENDS
}

public static class FacebookAndroid
{
    private static bool sessionOpen;
    private static FacebookSessionLoginBehavior loginBehavior = FacebookSessionLoginBehavior.SSO_WITH_FALLBACK;
    private static readonly List<string> grantedPermissions = new List<string>();

    /// <summary>
    /// The user's answer to the publish-permission dialog, set by a test: true declines it, and
    /// reauthorization still reports success, as the device does.
    /// </summary>
    public static bool DeclinesPublishPermissions;

    /// <summary>
    /// The printDebug argument is ignored and nothing is set up; this only logs.
    /// </summary>
    public static void init(bool printDebug)
    {
        Debug.Log("FacebookAndroid -> init");
    }

    public static void setSessionLoginBehavior(FacebookSessionLoginBehavior behavior)
    {
        loginBehavior = behavior;
        Debug.Log("FacebookAndroid -> login behavior " + loginBehavior);
    }

    /// <summary>
    /// No login dialog is shown: every requested permission is granted and the session opens at
    /// once, with sessionOpenedEvent raised before this call returns.
    /// </summary>
    public static void loginWithReadPermissions(string[] permissions)
    {
        Grant(permissions);
        sessionOpen = true;
        Engine.Show("Facebook: logged in, allowed " + string.Join(", ", grantedPermissions));
        FacebookManager.RaiseSessionOpened();
    }

    public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience)
    {
        if (!sessionOpen)
        {
            FacebookManager.RaiseReauthorizationFailed(new Prime31.P31Error { message = "No open Facebook session" });
            return;
        }

        if (!DeclinesPublishPermissions)
        {
            Grant(permissions);
        }
        Engine.Show("Facebook: allowed " + string.Join(", ", grantedPermissions) + " (audience " + defaultAudience + ")");
        FacebookManager.RaiseReauthorizationSucceeded();
    }

    public static List<string> getSessionPermissions()
    {
        return new List<string>(grantedPermissions);
    }

    /// <summary>
    /// Only shows the parameters as text and raises no event, where the device plug-in reports how
    /// the share ended.
    /// </summary>
    public static void showFacebookShareDialog(Dictionary<string, object> parameters)
    {
        List<string> parts = new List<string>();
        if (parameters != null)
        {
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                parts.Add(parameter.Key + ": " + parameter.Value);
            }
        }
        Engine.Show("Facebook post: " + string.Join("; ", parts));
    }

    internal static void Reset()
    {
        sessionOpen = false;
        DeclinesPublishPermissions = false;
        loginBehavior = FacebookSessionLoginBehavior.SSO_WITH_FALLBACK;
        grantedPermissions.Clear();
    }

    private static void Grant(string[] permissions)
    {
        if (permissions == null)
        {
            return;
        }
        foreach (string permission in permissions.Where(p => !grantedPermissions.Contains(p)))
        {
            grantedPermissions.Add(permission);
        }
    }
}

public static class FacebookManager
{
    public static event Action sessionOpenedEvent;
    public static event Action reauthorizationSucceededEvent;
    // Never raised here (nothing in this stand-in fails that way); src only subscribes.
#pragma warning disable 0414
    public static event Action<Prime31.P31Error> loginFailedEvent;
#pragma warning restore 0414
    public static event Action<Prime31.P31Error> reauthorizationFailedEvent;

    internal static void RaiseSessionOpened()
    {
        if (sessionOpenedEvent != null)
        {
            sessionOpenedEvent();
        }
    }

    internal static void RaiseReauthorizationSucceeded()
    {
        if (reauthorizationSucceededEvent != null)
        {
            reauthorizationSucceededEvent();
        }
    }

    internal static void RaiseReauthorizationFailed(Prime31.P31Error error)
    {
        if (reauthorizationFailedEvent != null)
        {
            reauthorizationFailedEvent(error);
        }
    }

    internal static void Reset()
    {
        sessionOpenedEvent = null;
        reauthorizationSucceededEvent = null;
        loginFailedEvent = null;
        reauthorizationFailedEvent = null;
    }
}
