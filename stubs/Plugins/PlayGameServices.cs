// Stand-in for the Prime31 Play Game Services plug-in (PlayGameServices, GPGManager and their
// types): a local player signs in, and leaderboard scores and unlocked achievements are kept
// in memory and shown on the device's screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GPGToastPlacement
{
    Top,
    Bottom
}

public enum GPGLeaderboardTimeScope
{
    AllTime
}

public class GPGPlayerInfo
{
    internal GPGPlayerInfo(string name, string playerId)
    {
        this.name = name;
        this.playerId = playerId;
    }

    public string name { get; private set; }

    public string playerId { get; private set; }

    public override string ToString()
    {
        return "<GPGPlayerInfo> name: " + name + ", playerId: " + playerId;
    }
}

public static class PlayGameServices
{
    private const string LocalPlayerName = "Local Player";
    private const string LocalPlayerId = "local-player";

    private static GPGPlayerInfo localPlayer;
    private static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
    private static readonly List<string> unlockedAchievements = new List<string>();

    // Every score submitted while signed in, by leaderboard id, in the order submitted.
    public static Dictionary<string, List<long>> Scores
    {
        get { return scores; }
    }

    // The achievement ids unlocked while signed in, each once, in the order unlocked.
    public static List<string> UnlockedAchievements
    {
        get { return unlockedAchievements; }
    }

    public static void authenticate()
    {
        SignInLocalPlayer();
    }

    /// <summary>
    /// Always signs in the local player and raises the success event, even with no earlier sign-in,
    /// where on a device a silent attempt can fail.
    /// </summary>
    public static void attemptSilentAuthentication()
    {
        SignInLocalPlayer();
    }

    public static void signOut()
    {
        localPlayer = null;
        Debug.Log("PlayGameServices -> signed out");
    }

    public static bool isSignedIn()
    {
        return localPlayer != null;
    }

    public static GPGPlayerInfo getLocalPlayerInfo()
    {
        return localPlayer;
    }

    /// <summary>
    /// Toast placement and offset are only logged; nothing is stored or applied.
    /// </summary>
    public static void setAchievementToastSettings(GPGToastPlacement placement, int offset)
    {
        Debug.Log("PlayGameServices -> achievement toasts at " + placement + ", offset " + offset);
    }

    public static void submitScore(string leaderboardId, long score, string tag)
    {
        if (!isSignedIn())
        {
            Debug.Log("PlayGameServices -> submitScore ignored, not signed in");
            return;
        }

        List<long> board;
        if (!scores.TryGetValue(leaderboardId, out board))
        {
            board = new List<long>();
            scores[leaderboardId] = board;
        }
        board.Add(score);
        Debug.Log("PlayGameServices -> score " + score + " submitted to " + leaderboardId);
    }

    /// <summary>
    /// Only logs the stored scores; no event hands them back to the caller, unlike the device
    /// plug-in.
    /// </summary>
    public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalBestOnly)
    {
        Debug.Log("PlayGameServices -> scores for " + leaderboardId + " (" + timeScope + "): " + DescribeScores(leaderboardId));
    }

    public static void showLeaderboards()
    {
        if (scores.Count == 0)
        {
            Engine.Show("Leaderboards: no scores yet");
            return;
        }

        Engine.Show("Leaderboards");
        foreach (string leaderboardId in scores.Keys.OrderBy(id => id, StringComparer.Ordinal))
        {
            Engine.Show("Leaderboard " + leaderboardId + ": " + DescribeScores(leaderboardId));
        }
    }

    public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
    {
        if (!isSignedIn())
        {
            Debug.Log("PlayGameServices -> unlockAchievement ignored, not signed in");
            return;
        }
        if (unlockedAchievements.Contains(achievementId))
        {
            return;
        }

        unlockedAchievements.Add(achievementId);
        Debug.Log("PlayGameServices -> achievement unlocked: " + achievementId);
        if (showsCompletionNotification)
        {
            Engine.Show("Achievement unlocked: " + achievementId);
        }
    }

    public static void showAchievements()
    {
        if (unlockedAchievements.Count == 0)
        {
            Engine.Show("Achievements: none unlocked");
            return;
        }

        Engine.Show("Achievements unlocked: " + string.Join(", ", unlockedAchievements));
    }

    /// <summary>
    /// Returns the unlocked ids as strings, not metadata objects for every achievement as the
    /// device plug-in does.
    /// </summary>
    public static List<string> getAllAchievementMetadata()
    {
        return new List<string>(unlockedAchievements);
    }

    internal static void Reset()
    {
        localPlayer = null;
        scores.Clear();
        unlockedAchievements.Clear();
    }

    private static void SignInLocalPlayer()
    {
        localPlayer = new GPGPlayerInfo(LocalPlayerName, LocalPlayerId);
        Engine.Show("Google Play Games: signed in as " + localPlayer.name);
        GPGManager.RaiseAuthenticationSucceeded(localPlayer.playerId);
    }

    // The leaderboard's scores, best first.
    private static string DescribeScores(string leaderboardId)
    {
        List<long> board;
        if (!scores.TryGetValue(leaderboardId, out board) || board.Count == 0)
        {
            return "no scores";
        }
        return string.Join(", ", board.OrderByDescending(score => score));
    }
}

public static class GPGManager
{
    public static event Action<string> authenticationSucceededEvent;
    // Never raised here (nothing in this stand-in fails that way); src only subscribes.
#pragma warning disable 0414
    public static event Action<string> authenticationFailedEvent;
#pragma warning restore 0414

    internal static void RaiseAuthenticationSucceeded(string userId)
    {
        if (authenticationSucceededEvent != null)
        {
            authenticationSucceededEvent(userId);
        }
    }

    internal static void Reset()
    {
        authenticationSucceededEvent = null;
        authenticationFailedEvent = null;
    }
}
