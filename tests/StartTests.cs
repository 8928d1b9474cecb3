/*
 * Checks that starting the player lands on the main menu with all six game buttons, and that
 * start-up fills the shared State with games, sounds and analytics.
 */
using System.Linq;
using Model;
using UnityEngine;
using Xunit;

public class StartTests : PlayerTest
{
    [Fact]
    public void StartingThePlayerReachesTheMainMenuWithItsSixGameButtons()
    {
        Assert.Equal("OutsideScene", Scene);
        string screen = Screen();
        // Screen() lists tappable objects as "(tap) name", so each game button must appear in that
        // form.
        foreach (string button in new[] { "StroopButton", "SpellTestButton", "OddOneOutButton", "RightWrongButton", "BigSmallButton", "SplitButton" })
        {
            Assert.Contains("(tap) " + button, screen);
        }
    }

    [Fact]
    public void AppInitBuildsTheGameStateAndHandsItTheSoundsAndAnalytics()
    {
        // Six games in all: five with three levels and a progress manager each, and LeftRight with
        // a single level.
        Assert.Equal(6, State.Games.Count);
        Assert.Equal(5, State.All3LevelGames.Count);
        Assert.All(State.All3LevelGames, game => Assert.NotNull(game.ProgressManager));
        Assert.Single(State.Games.Find(GameType.LeftRight).Levels);
        Assert.NotNull(State.ProgessManager);
        Assert.NotNull(State.StarRules);
        Assert.NotNull(State.WordList);
        Assert.True(State.BackgroundMusic.isPlaying);
        Assert.Equal("clickSound", State.ClickSound.name);
        Assert.Contains(State.GoogleAnalytics.Dispatched, hit => hit.Contains("Days Installed"));
    }
}
