using System;
using System.Linq;
using Model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The main menu (job 2), the level menu (job 3), the tutorials (job 4) and progress (job 16),
/// played as a person plays them.
/// </summary>
public class MenuTests : PlayerTest
{
    private const int Precision = 4;

    private static float Parameter(string animator, string parameter)
    {
        return Find<Animator>(animator).GetFloat(parameter);
    }

    private static float Frame(string button)
    {
        return Parameter(button + "Frame", "MenuButtonFrames");
    }

    private static string Art(string button)
    {
        return Find<Button>(button).image.sprite.name;
    }

    private static bool IsActive(string objectName)
    {
        return Engine.Find(objectName).activeInHierarchy;
    }

    private static void AddScore(GameType game, LevelType level, int value)
    {
        LevelOf(game, level).Scores.Add(new Score { Achieved = DateTime.Now, Value = value });
    }

    private static string AlertShown(string title)
    {
        return Engine.Shown.FirstOrDefault(line => line.StartsWith("Alert: " + title + " - "));
    }

    /// <summary>
    /// Set-up: the game's tutorial was seen on an earlier visit; then a tap on its main-menu
    /// button opens its level menu.
    /// </summary>
    private static void OpenLevelMenu(GameType game, string button)
    {
        State.Games.Find(game).IsFirstTimeToPlay = false;
        Player.Tap(button);
        Assert.Equal("MainMenus", Scene);
        Assert.Equal(game, State.CurrentGame.Type);
    }

    private static void ClickOpensAndBackReturns(string button, string scene)
    {
        string from = Scene;
        Player.Click(button);
        Assert.Equal(scene, Scene);
        Player.Click("BackButton");
        Assert.Equal(from, Scene);
    }

    private static void PlayLevels(GameType game, params LevelType[] levels)
    {
        foreach (LevelType level in levels)
        {
            LevelOf(game, level).IsPlayed = true;
        }
    }

    /// <summary>
    /// Plays the level on the current level menu until its time runs out, then comes back to
    /// the level menu from the score screen.
    /// </summary>
    private static int PlayStroopLevelThrough(int level)
    {
        Player.Click("Level" + level);
        Assert.Equal("Stroop", Scene);
        Player.Wait(GameState.MAX_GAME_TIME_IN_SECONDS + 1);
        Assert.Equal("Scoring", Scene);
        int score = State.CurrentScore.Value;
        Player.Click("BackButton");
        Assert.Equal("MainMenus", Scene);
        return score;
    }

    // Job 2: frames and star bars from progress, split-brain and overall scores.
    [Fact]
    public void MainMenuDrawsEachGameFrameAndStarBarFromProgressAndShowsTheScores()
    {
        PlayAllLevels(GameType.StroopTest);
        AddScore(GameType.StroopTest, LevelType.Level1, 100);
        AddScore(GameType.StroopTest, LevelType.Level2, 20);
        PlayLevels(GameType.SpellTest, LevelType.Level1, LevelType.Level2);
        AddScore(GameType.LeftRight, LevelType.SingleLevel, 40);
        Restart();

        Game stroop = State.Games.Find(GameType.StroopTest);
        Assert.True(stroop.Stars > 0);
        // Unlocked: 0.3 once its three levels are played, 0.4 before; the bar is a tenth a star.
        Assert.Equal(0.3f, Frame("StroopButton"), Precision);
        Assert.Equal(0.1f * stroop.Stars, Parameter("StroopButtonBar", "BarFrames"), Precision);
        Assert.Equal(0.4f, Frame("SpellTestButton"), Precision);
        // Locked: a tenth for each level played of the game before it.
        Assert.Equal(0.2f, Frame("OddOneOutButton"), Precision);
        Assert.Equal(0f, Frame("RightWrongButton"), Precision);
        // Locked split brain: a tenth for each game played through.
        Assert.Equal(0.1f, Frame("SplitButton"), Precision);
        Assert.False(IsActive("StroopButtonLock"));

        Assert.Equal("40", Find<Text>("SplitBrainScore").text);
        Assert.Equal("160", Find<Text>("NextEinsteinScore").text);
    }

    // Job 2: a locked game plays the error sound and names itself and the game to play first.
    [Fact]
    public void TappingALockedGamePlaysTheErrorSoundAndShowsItIsLocked()
    {
        Player.Tap("SpellTestButton");

        Assert.Equal("OutsideScene", Scene);
        Assert.True(State.ErrorSound.isPlaying);
        Assert.Equal("Alert: Spell Test Locked - Play all the levels in Stroop Test to unlock this game. [Okay]", AlertShown("Spell Test Locked"));

        // The menu takes taps again after a locked game.
        Player.Tap("SplitButton");
        Assert.Equal("OutsideScene", Scene);
        Assert.Contains("Bigger or Smaller", AlertShown("Split Brain Locked"));
    }

    // Job 2: an unlocked game opens its tutorial the first time, its level menu after that.
    [Fact]
    public void TappingAnUnlockedGameOpensItsTutorialTheFirstTimeAndItsLevelMenuAfter()
    {
        Player.Tap("StroopButton");
        Assert.Equal("Tutorial", Scene);
        Assert.Equal(GameType.StroopTest, State.CurrentGame.Type);

        Player.Back();
        Player.Back();
        Assert.Equal("OutsideScene", Scene);

        Player.Tap("StroopButton");
        Assert.Equal("MainMenus", Scene);
    }

    // Job 2: split brain has no tutorial and no level menu.
    [Fact]
    public void TappingTheUnlockedSplitBrainOpensTheSplitScreen()
    {
        PlayAllLevels(GameType.StroopTest, GameType.SpellTest, GameType.OddOneOut, GameType.RightOrWrong, GameType.BiggerOrSmaller);
        Restart();
        Assert.Equal(0.6f, Frame("SplitButton"), Precision);

        Player.Tap("SplitButton");

        Assert.Equal("SplitScreen", Scene);
    }

    // Job 2: Settings, No Ads and the leaderboard.
    [Fact]
    public void SettingsNoAdsAndLeaderboardButtonsOpenTheirScreens()
    {
        ClickOpensAndBackReturns("SettingsButton", "Settings");
        Assert.True(IsActive("UnlockButton"));
        ClickOpensAndBackReturns("UnlockButton", "IAP");

        Player.Click("LeaderboardButton");
        Assert.Contains(Engine.Shown, line => line.StartsWith("Leaderboards"));
    }

    // Job 2: the back key quits.
    [Fact]
    public void BackKeyOnTheMainMenuQuitsTheApp()
    {
        Player.Back();

        Assert.True(Engine.IsQuit);
    }

    // Job 3: level art by lock, star bars, the next level to play highlighted.
    [Fact]
    public void LevelMenuShowsLevelArtByLockStarBarsAndHighlightsTheNextLevel()
    {
        PlayLevels(GameType.StroopTest, LevelType.Level1);
        AddScore(GameType.StroopTest, LevelType.Level1, 100);
        State.RefreshStarsForAllGameLevels();
        OpenLevelMenu(GameType.StroopTest, "StroopButton");

        Assert.Equal("Stroop level 1 on", Art("Level1"));
        Assert.Equal("Stroop level 2 on", Art("Level2"));
        Assert.Equal("Stroop level 3 off", Art("Level3"));

        Level level1 = LevelOf(GameType.StroopTest, LevelType.Level1);
        Assert.True(level1.Stars > 0);
        Assert.Equal(0.1f * level1.Stars, Parameter("Level1Bar", "ShortBarFrames"), Precision);
        Assert.Equal(0f, Parameter("Level2Bar", "ShortBarFrames"), Precision);

        Assert.False(Find<Animator>("Level1Next").GetBool("Highlight"));
        Assert.True(Find<Animator>("Level2Next").GetBool("Highlight"));
        Assert.False(Find<Animator>("Level3Next").GetBool("Highlight"));
        Assert.False(Find<Button>("NextGameButton").interactable);
        Assert.True(Find<Animator>("NextGameAnimator").GetBool("Disabled"));
    }

    // Job 3: a locked level is refused, an open one starts the game.
    [Fact]
    public void LockedLevelShowsLevelLockedAndAnOpenLevelStartsItsGame()
    {
        OpenLevelMenu(GameType.StroopTest, "StroopButton");

        Player.Click("Level2");
        Assert.Equal("MainMenus", Scene);
        Assert.True(State.ErrorSound.isPlaying);
        Assert.Equal("Alert: Level Locked - Play the colored level to unlock the next level. [Okay]", AlertShown("Level Locked"));

        Player.Click("Level1");
        Assert.Equal("Stroop", Scene);
        Assert.Equal(LevelType.Level1, State.CurrentLevel.Type);
        Assert.Contains("event: category StroopTest - Level1, action Started", State.GoogleAnalytics.Dispatched);
    }

    // Job 3: the next-game button, to the tutorial on a first visit, to the level menu after.
    [Fact]
    public void NextGameButtonMovesOnOnceTheLevelsArePlayed()
    {
        PlayAllLevels(GameType.StroopTest);
        Restart();
        OpenLevelMenu(GameType.StroopTest, "StroopButton");
        Assert.True(Find<Button>("NextGameButton").interactable);
        Assert.True(Find<Animator>("NextGameAnimator").GetBool("Pulse"));

        Player.Click("NextGameButton");
        Assert.Equal("Tutorial", Scene);
        Assert.Equal(GameType.SpellTest, State.CurrentGame.Type);

        Player.Back();
        Player.Click("BackButton");
        Player.Tap("StroopButton");
        Player.Click("NextGameButton");
        Assert.Equal("MainMenus", Scene);
        Assert.Equal(GameType.SpellTest, State.CurrentGame.Type);

        // Once a level of the next game is played, the button stands still.
        PlayLevels(GameType.SpellTest, LevelType.Level1);
        Player.Click("BackButton");
        Player.Tap("StroopButton");
        Assert.True(Find<Animator>("NextGameAnimator").GetBool("Idle"));
        Assert.False(Find<Animator>("NextGameAnimator").GetBool("Pulse"));
    }

    // Job 3: after bigger or smaller, the next game is split brain, which has no level menu.
    [Fact]
    public void NextGameButtonAfterBiggerOrSmallerOpensSplitBrain()
    {
        PlayAllLevels(GameType.StroopTest, GameType.SpellTest, GameType.OddOneOut, GameType.RightOrWrong, GameType.BiggerOrSmaller);
        Restart();
        OpenLevelMenu(GameType.BiggerOrSmaller, "BigSmallButton");

        Player.Click("NextGameButton");

        Assert.Equal("SplitScreen", Scene);
        Assert.Equal(GameType.LeftRight, State.CurrentGame.Type);
    }

    // Job 3: help, scores and no ads, each coming back to the level menu.
    [Fact]
    public void LevelMenuHelpScoresAndNoAdsButtonsOpenTheirScreens()
    {
        OpenLevelMenu(GameType.StroopTest, "StroopButton");

        Player.Click("HelpButton");
        Assert.Equal("Tutorial", Scene);
        Assert.True(IsActive("StroopSlide1"));
        Player.Back();
        Assert.Equal("MainMenus", Scene);

        ClickOpensAndBackReturns("ScoresButton", "ScoreKeep");
        Assert.True(IsActive("NoAdsButton"));
        ClickOpensAndBackReturns("NoAdsButton", "IAP");
    }

    // Job 3: the back button and the back key return to the main menu with no game chosen.
    [Fact]
    public void LevelMenuBackButtonAndBackKeyReturnToTheMainMenu()
    {
        OpenLevelMenu(GameType.StroopTest, "StroopButton");
        Player.Click("BackButton");
        Assert.Equal("OutsideScene", Scene);
        Assert.Null(State.CurrentGame);

        Player.Tap("StroopButton");
        Player.Back();
        Assert.Equal("OutsideScene", Scene);
        Assert.Null(State.CurrentGame);
    }

    // Job 4: Stroop's four slides, the last back to the level menu, no achievement for it.
    [Fact]
    public void StroopTutorialHasFourSlidesAndTheLastReturnsToTheLevelMenu()
    {
        Player.Tap("StroopButton");
        Assert.Equal("Tutorial", Scene);
        Assert.True(IsActive("StroopSlide1"));
        Assert.False(IsActive("SpellTestTutorial"));

        for (int slide = 2; slide <= 4; slide++)
        {
            Player.Tap("ForwardButton");
            Assert.True(IsActive("StroopSlide" + slide));
            Assert.False(IsActive("StroopSlide" + (slide - 1)));
        }
        Assert.Equal("Tutorial", Scene);

        Player.Tap("ForwardButton");
        Assert.Equal("MainMenus", Scene);
        Assert.Empty(PlayGameServices.UnlockedAchievements);
    }

    // Job 4: the other games have two slides; bigger or smaller's earns CompletedAllTutorials.
    [Fact]
    public void FinishingTheTwoSlideBiggerOrSmallerTutorialEarnsCompletedAllTutorials()
    {
        PlayAllLevels(GameType.StroopTest, GameType.SpellTest, GameType.OddOneOut, GameType.RightOrWrong);
        Restart();
        Player.Tap("BigSmallButton");
        Assert.Equal("Tutorial", Scene);
        Assert.True(IsActive("BigSmallSlide1"));

        Player.Tap("ForwardButton");
        Assert.True(IsActive("BigSmallSlide2"));
        Assert.Empty(PlayGameServices.UnlockedAchievements);

        Player.Tap("ForwardButton");
        Assert.Equal("MainMenus", Scene);
        string achievement = State.FindAchievementSettings(AchievementType.CompletedAllTutorials).Id;
        Assert.Equal(new[] { achievement }, PlayGameServices.UnlockedAchievements);
    }

    // Job 4: back leaves the tutorial at any slide.
    [Fact]
    public void BackKeyLeavesTheTutorialForTheLevelMenu()
    {
        Player.Tap("StroopButton");
        Player.Tap("ForwardButton");

        Player.Back();

        Assert.Equal("MainMenus", Scene);
        Assert.Equal(GameType.StroopTest, State.CurrentGame.Type);
    }

    // Job 16: playing a level unlocks the next; progress, scores and music survive a restart.
    [Fact]
    public void PlayingALevelUnlocksTheNextAndProgressScoresAndMusicSurviveARestart()
    {
        OpenLevelMenu(GameType.StroopTest, "StroopButton");
        int score = PlayStroopLevelThrough(1);
        Assert.Equal("Stroop level 2 on", Art("Level2"));
        Assert.Equal("Stroop level 3 off", Art("Level3"));

        Player.Click("BackButton");
        Player.Click("SettingsButton");
        Player.Click("MusicOffButton");
        Restart();

        Assert.False(State.IsMusicPreference);
        Assert.False(State.BackgroundMusic.isPlaying);
        Assert.Equal(score, LevelOf(GameType.StroopTest, LevelType.Level1).Scores.Single().Value);
        Player.Tap("StroopButton");
        Assert.Equal("MainMenus", Scene);
        Assert.Equal("Stroop level 2 on", Art("Level2"));
        Assert.Equal("Stroop level 3 off", Art("Level3"));
    }

    // Job 16: a game unlocks when every level of the one before is played, and stays unlocked.
    [Fact]
    public void PlayingEveryLevelOfAGameUnlocksTheNextGameForGood()
    {
        PlayLevels(GameType.StroopTest, LevelType.Level1, LevelType.Level2);
        Restart();
        Player.Tap("SpellTestButton");
        Assert.NotNull(AlertShown("Spell Test Locked"));

        OpenLevelMenu(GameType.StroopTest, "StroopButton");
        PlayStroopLevelThrough(3);
        Player.Click("BackButton");
        Player.Tap("SpellTestButton");
        Assert.Equal("Tutorial", Scene);

        Restart();
        Player.Tap("SpellTestButton");
        Assert.Equal("MainMenus", Scene);
        Assert.Equal(GameType.SpellTest, State.CurrentGame.Type);
    }
}
