using System;
using System.IO;
using System.Linq;
using Model;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the player does, from a fresh data folder and a reset engine,
/// and fails if a script threw on the way.
/// </summary>
public abstract class PlayerTest : IDisposable
{
    protected readonly string DataPath;

    protected PlayerTest()
    {
        DataPath = Path.Combine(Path.GetTempPath(), "brain-training-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
        Player.Start();
    }

    protected static GameState State
    {
        get { return App.Instance.GameState; }
    }

    protected static string Scene
    {
        get { return Engine.LoadedScene; }
    }

    protected static string Screen()
    {
        return Engine.Screen();
    }

    protected static T Find<T>(string name) where T : Component
    {
        return Engine.Find<T>(name);
    }

    protected static Level LevelOf(GameType game, LevelType level)
    {
        return State.Games.Find(game).FindLevel(level);
    }

    protected static int AdsShown()
    {
        return Engine.Shown.Count(line => line.StartsWith("interstitial ad"));
    }

    /// <summary>
    /// A new start of the app on the same saved data, after the last one quit.
    /// </summary>
    protected static void Restart()
    {
        Player.Quit();
        Player.Start();
    }

    /// <summary>
    /// Marks every level of these games played, as playing them through would.
    /// </summary>
    protected static void PlayAllLevels(params GameType[] games)
    {
        foreach (GameType game in games)
        {
            foreach (Level level in State.Games.Find(game).Levels)
            {
                level.IsPlayed = true;
            }
        }
    }

    public void Dispose()
    {
        string errors = string.Join("\n", Engine.Exceptions.Select(e => e.GetType().Name + ": " + e.Message));
        Engine.Reset();
        try
        {
            Directory.Delete(DataPath, true);
        }
        catch (IOException)
        {
        }
        Assert.True(errors.Length == 0, "A script threw:\n" + errors);
    }
}
