/*
 * Drives the game from the main menu through the Player harness and checks what the score screen,
 * the high-score screen, ads, leaderboards and achievements show afterwards. The private helpers
 * open the Stroop level menu and play a level toward a target score, choosing each answer from the
 * live score. Other helpers read labels, rows and images back off the screen. The tests then
 * assert on the shared State, on what PlayGameServices records, on Engine.Shown lines and on
 * analytics hits. Helpers assert the scene at each step, so a change in navigation fails at the
 * step that broke, and Restart between phases checks what outlives a fresh start.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The score screen, the high scores, stars, ads, leaderboards and achievements (jobs 11, 12, 17,
/// 18 and 19), played from the main menu as a person would.
/// </summary>
public class ScoringTests : PlayerTest
{
    /// <summary>
    /// Leaderboard and achievement ids used as keys into PlayGameServices.Scores and as entries of
    /// UnlockedAchievements; the assertions compare against these exact strings.
    /// </summary>
    private const string BestOverallId = "CgkIyP_O45UbEAIQBw";
    private const string BestSplitBrainId = "CgkIyP_O45UbEAIQCA";
    private const string Reached3BarsOn1LevelId = "CgkIyP_O45UbEAIQAg";
    private const string UnlockedSplitBrainGameId = "CgkIyP_O45UbEAIQBg";
    /// <summary>
    /// Targets that keep the comparison in PlayStroopTo true for a whole level (AlwaysRight answers
    /// every question rightly) or false for a whole level (AlwaysWrong answers every question
    /// wrongly).
    /// </summary>
    private const int AlwaysRight = 10000;
    private const int AlwaysWrong = -10000;

    /// <summary>
    /// Opens the Stroop level menu from the main menu, its tutorial taken as already seen.
    /// </summary>
    private static void OpenStroopLevels()
    {
        // Set before the tap so the level menu opens rather than the tutorial; the assert below
        // catches any change in that routing.
        State.Games.Find(GameType.StroopTest).IsFirstTimeToPlay = false;
        Player.Tap("StroopButton");
        Assert.Equal("MainMenus", Scene);
    }

    /// <summary>
    /// Answers the Stroop questions until the time runs out: the right dot while the score is
    /// under the target, a wrong one otherwise, so the game ends at the target or 5 below it.
    /// </summary>
    private static void PlayStroopTo(int target)
    {
        Assert.Equal("Stroop", Scene);
        // Loops on the scene rather than a question count, because the level ends on its timer;
        // each pass decides right or wrong from the score as it stands at that moment.
        while (Scene == "Stroop")
        {
            // The Stroop component is looked up again on every pass because its Context holds the
            // question currently on screen.
            Player.Click(MiniGameTests.StroopChoice(Find<Stroop>("Stroop").Context, State.CurrentScore.Value < target));
        }
        Assert.Equal("Scoring", Scene);
    }

    private static void PlayStroopLevel(int level, int target)
    {
        // Level buttons on the level menu are named Level1 to Level3.
        Player.Click("Level" + level);
        PlayStroopTo(target);
    }

    private static string Label(string name)
    {
        return Find<Text>(name).text;
    }

    /// <summary>
    /// A level's three slots on the high-score screen.
    /// </summary>
    private static string[] Row(int level)
    {
        // Slot labels are named Level{n}Score1 to Level{n}Score3, so Row(2) reads Level2Score1,
        // Level2Score2 and Level2Score3 in that order, best first as the high-score test expects.
        return Enumerable.Range(1, 3).Select(i => Label("Level" + level + "Score" + i)).ToArray();
    }

    /// <summary>
    /// Which of the three prodigy-point images the score screen shows, 1-based; 0 for none.
    /// </summary>
    private static int ProdigyImageShown()
    {
        // Collects every active image instead of stopping at the first, so a screen that shows two
        // at once fails here rather than passing by chance.
        int[] shown = Enumerable.Range(1, 3).Where(i => Find<Image>("ProdigyPoints" + i).gameObject.activeSelf).ToArray();
        Assert.True(shown.Length <= 1, "More than one prodigy image shows.");
        return shown.Length == 0 ? 0 : shown[0];
    }

    private static void EnterAndLeaveStroopLevel1()
    {
        // Entering a level and backing out counts as leaving a game, which is the step the
        // interstitial count in the ad test advances on.
        Player.Click("Level1");
        Assert.Equal("Stroop", Scene);
        Player.Back();
        Assert.Equal("MainMenus", Scene);
    }

    private static void PlaySplitBrainUntilLivesRunOut()
    {
        // Marks every level of the five three-level games as played and restarts, so the tap that
        // follows opens split brain's screen.
        PlayAllLevels(GameType.StroopTest, GameType.SpellTest, GameType.OddOneOut, GameType.RightOrWrong, GameType.BiggerOrSmaller);
        Restart();
        Player.Tap("SplitButton");
        Assert.Equal("SplitScreen", Scene);
        // One panel is answered rightly so the run holds at least one right answer before the
        // remaining questions are left to time out.
        MiniGameTests.AnswerSplitPanelRightly("Left");
        WaitForLivesToRunOut();
    }

    /// <summary>
    /// Lets split brain's questions time out until its lives run out and the score screen opens.
    /// </summary>
    private static void WaitForLivesToRunOut()
    {
        // Waits at most 200 one-second steps; if the lives never run out the loop ends and the
        // assert below fails instead of hanging.
        for (int i = 0; i < 200 && Scene == "SplitScreen"; i++)
        {
            Player.Wait(1);
        }
        // The extra settle time lets the change to the Scoring scene finish before it is checked.
        Player.Wait(Player.SettleSeconds);
        Assert.Equal("Scoring", Scene);
    }

    [Fact]
    public void ScoreScreenShowsTheScoreBestScoreTitleAndNewStarsAndPostsTheResult()
    {
        OpenStroopLevels();
        PlayStroopLevel(1, AlwaysRight);

        Level level = LevelOf(GameType.StroopTest, LevelType.Level1);
        int score = level.HighScore.Value;
        // The three-star and image checks that follow depend on this score being at least 60.
        Assert.True(score >= 60, "Answering every question right should reach three stars, scored " + score);
        Assert.Equal(score.ToString(), Label("TotalScore"));
        Assert.Equal("BEST SCORE: " + score, Label("BestScore"));
        Assert.Equal("STROOP TEST", Label("GameTitle"));
        Assert.Equal(3, level.Stars);
        Assert.Equal(3, ProdigyImageShown());
        // The achievement panel's animator reads 1 after the level and 2 once CloseProdigyButton
        // is clicked; the retry test expects 0 when no image shows.
        Assert.Equal(1, Find<Animator>("ProdigyAchievement").GetInteger("MenuStates"));
        Assert.True(level.IsPlayed);
        Assert.Contains(State.OverallScore, PlayGameServices.Scores[BestOverallId]);
        Assert.Contains(Reached3BarsOn1LevelId, PlayGameServices.UnlockedAchievements);
        // The first finished game already counts as the first leaving, which shows one
        // interstitial.
        Assert.Equal(1, AdsShown());
        Assert.Contains(State.GoogleAnalytics.Dispatched, hit => hit.Contains("Completed") && hit.Contains(score.ToString()));

        Player.Click("CloseProdigyButton");
        Assert.Equal(2, Find<Animator>("ProdigyAchievement").GetInteger("MenuStates"));

        Player.Click("BackButton");
        Assert.Equal("MainMenus", Scene);
        Assert.Equal(GameType.StroopTest, State.CurrentGame.Type);
        // Going back keeps Stroop as the current game, clears the current level and highlights the
        // next level's button.
        Assert.Null(State.CurrentLevel);
        Assert.True(Find<Animator>("Level2Next").GetBool("Highlight"));
    }

    [Fact]
    public void ScoreScreenSharesAScreenshotToTwitterAndAPostToFacebookAndOffersRatingAndLeaderboards()
    {
        OpenStroopLevels();
        PlayStroopLevel(1, AlwaysRight);

        Player.Click("ShareButton");
        Assert.True(Find<Image>("ShareBar").gameObject.activeSelf);
        // Sharing writes the screenshot into DataPath when the bar opens; the tweet then goes out
        // with that image.
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(DataPath, "Screenshot.png")));
        Player.Click("TwitterButton");
        Assert.Contains(Engine.Shown, line => line.StartsWith("Tweet by @") && line.Contains("with image"));
        Assert.Contains("Alert: Shared! - Score tweeted to your followers. [Okay]", Engine.Shown);
        Assert.False(Find<Image>("ShareBar").gameObject.activeSelf);

        // Declining the publish permission posts nothing; the next share asks for it again.
        FacebookAndroid.DeclinesPublishPermissions = true;
        Player.Click("ShareButton");
        Player.Click("FacebookButton");
        Assert.DoesNotContain(Engine.Shown, line => line.StartsWith("Facebook post:"));
        FacebookAndroid.DeclinesPublishPermissions = false;
        Player.Click("ShareButton");
        Player.Click("FacebookButton");
        Assert.Contains(Engine.Shown, line => line.StartsWith("Facebook post:") && line.Contains("Achieve - Brain Training"));

        Player.Click("RateButton");
        Assert.Contains(Engine.Shown, line => line.StartsWith("Review:"));
        Player.Click("LeaderboardButton");
        // The overall-score board is opened showing the same total that was posted after the
        // level.
        Assert.Contains("Leaderboard " + BestOverallId + ": " + State.OverallScore, Engine.Shown);
    }

    [Fact]
    public void RetryReplaysTheLevelAndStarsComeFromTheBestScoreWithTheImageForTheNewTotal()
    {
        OpenStroopLevels();
        // Target 40 leaves the score at 40 or just under it, which gives two stars and the second
        // image.
        PlayStroopLevel(1, 40);
        Assert.Equal(2, LevelOf(GameType.StroopTest, LevelType.Level1).Stars);
        Assert.Equal(2, ProdigyImageShown());

        Player.Click("RetryButton");
        Assert.Equal("Stroop", Scene);
        Assert.Equal(LevelType.Level1, State.CurrentLevel.Type);
        // Retry keeps the same level, so PlayStroopTo is called directly, with no level click
        // first.
        PlayStroopTo(AlwaysRight);
        int best = LevelOf(GameType.StroopTest, LevelType.Level1).HighScore.Value;
        Assert.Equal(3, LevelOf(GameType.StroopTest, LevelType.Level1).Stars);
        Assert.Equal(3, ProdigyImageShown());

        Player.Click("RetryButton");
        // An all-wrong run ends below zero: stars and best score stay from the best run, but the
        // image follows this run's score, so none shows.
        PlayStroopTo(AlwaysWrong);
        Assert.True(State.CurrentScore.Value < 0);
        Assert.Equal(State.CurrentScore.Value.ToString(), Label("TotalScore"));
        Assert.Equal("BEST SCORE: " + best, Label("BestScore"));
        Assert.Equal(3, LevelOf(GameType.StroopTest, LevelType.Level1).Stars);
        Assert.Equal(0, ProdigyImageShown());
        Assert.Equal(0, Find<Animator>("ProdigyAchievement").GetInteger("MenuStates"));

        Player.Click("BackButton");
        // Target 20 gives one star; Stroop's stars then sum 3 + 1 = 4, and StarsTotal matches
        // because no other game has any stars.
        PlayStroopLevel(2, 20);
        Assert.Equal(1, LevelOf(GameType.StroopTest, LevelType.Level2).Stars);
        Assert.Equal(1, ProdigyImageShown());
        Assert.Equal(4, State.Games.Find(GameType.StroopTest).Stars);
        Assert.Equal(4, State.StarsTotal);

        Player.Back();
        Assert.Equal("MainMenus", Scene);
        // Bars fill in tenths of stars: 3 stars show 0.3 and 1 star shows 0.1 on the level bars,
        // and the game's 4 stars show as 0.4 on the menu button's bar.
        Assert.Equal(0.3f, Find<Animator>("Level1Bar").GetFloat("ShortBarFrames"), 3);
        Assert.Equal(0.1f, Find<Animator>("Level2Bar").GetFloat("ShortBarFrames"), 3);
        Player.Back();
        Assert.Equal("OutsideScene", Scene);
        Assert.Equal(0.4f, Find<Animator>("StroopButtonBar").GetFloat("BarFrames"), 3);
    }

    [Fact]
    public void HighScoresShowTheCurrentGamesThreeBestScoresALevelAndDashesWhereThereAreNone()
    {
        // Scores are seeded straight into State before play; the Spell Test score checks that only
        // the current game's levels are listed.
        State.AddScoreToLevelByTypes(GameType.StroopTest, LevelType.Level1, new Score { Value = 10 });
        State.AddScoreToLevelByTypes(GameType.StroopTest, LevelType.Level1, new Score { Value = 40 });
        State.AddScoreToLevelByTypes(GameType.StroopTest, LevelType.Level1, new Score { Value = 25 });
        State.AddScoreToLevelByTypes(GameType.StroopTest, LevelType.Level2, new Score { Value = 15 });
        State.AddScoreToLevelByTypes(GameType.SpellTest, LevelType.Level3, new Score { Value = 50 });
        OpenStroopLevels();
        // An AlwaysRight run scores at least 60, so it takes the first slot ahead of 40 and 25,
        // and the seeded 10 falls out of the top three.
        PlayStroopLevel(1, AlwaysRight);
        int played = State.CurrentScore.Value;
        Player.Click("BackButton");

        Player.Click("ScoresButton");
        Assert.Equal("ScoreKeep", Scene);
        Assert.Equal("STROOP TEST", Find<Image>("GameTitle").sprite.name);
        Assert.Equal("Stroop level 1", Find<Image>("Circle1").sprite.name);
        Assert.Equal(new[] { played.ToString(), "40", "25" }, Row(1));
        // Slots without a score show two dashes.
        Assert.Equal(new[] { "15", "--", "--" }, Row(2));
        Assert.Equal(new[] { "--", "--", "--" }, Row(3));

        Player.Click("BackButton");
        Assert.Equal("MainMenus", Scene);
        // The back key on the scores screen returns to the level menu, just as the back button
        // does.
        Player.Click("ScoresButton");
        Player.Back();
        Assert.Equal("MainMenus", Scene);
    }

    [Fact]
    public void AnInterstitialShowsOnLeavingTheFirstGameThenOneInThreeAndNoneOncePurchased()
    {
        OpenStroopLevels();
        List<int> adsAfterEachGame = new List<int>();
        // After the first leaving the next interstitial comes on the fourth, so the recorded
        // counts read 1, 1, 1, 2, 2, 2.
        for (int i = 0; i < 6; i++)
        {
            EnterAndLeaveStroopLevel1();
            adsAfterEachGame.Add(AdsShown());
        }
        Assert.Equal(new[] { 1, 1, 1, 2, 2, 2 }, adsAfterEachGame);

        Player.Click("NoAdsButton");
        Assert.Equal("IAP", Scene);
        // Raises the success event the billing library would send, without a real purchase flow.
        GoogleIAB.RaisePurchaseSucceededForTest("remove_ads");
        Player.Click("BackButton");
        Assert.Equal("MainMenus", Scene);
        Assert.False(Find<Button>("NoAdsButton").gameObject.activeSelf);

        // After the purchase, neither leaving a level nor finishing one adds an ad, so the count
        // stays at 2.
        EnterAndLeaveStroopLevel1();
        PlayStroopLevel(1, AlwaysRight);
        Assert.Equal(2, AdsShown());
    }

    [Fact]
    public void SplitBrainPostsToBothLeaderboardsAndItsScoreScreenReturnsToTheMainMenu()
    {
        PlaySplitBrainUntilLivesRunOut();
        int score = State.CurrentScore.Value;
        Assert.Equal("SPLIT BRAIN CHALLENGE", Label("GameTitle"));
        // The split-brain board receives the same score twice, and the overall board receives the
        // new total.
        Assert.Equal(new long[] { score, score }, PlayGameServices.Scores[BestSplitBrainId]);
        Assert.Contains((long)State.OverallScore, PlayGameServices.Scores[BestOverallId]);

        Player.Click("LeaderboardButton");
        Assert.Contains(Engine.Shown, line => line.StartsWith("Leaderboard " + BestSplitBrainId + ": "));
        Player.Click("BackButton");
        Assert.Equal("OutsideScene", Scene);

        // A second run is left with the back key; the main-menu leaderboard button then opens the
        // list of all boards instead of a single one.
        Player.Tap("SplitButton");
        WaitForLivesToRunOut();
        Player.Back();
        Assert.Equal("OutsideScene", Scene);
        Player.Click("LeaderboardButton");
        Assert.Contains(Engine.Shown, line => line == "Leaderboards");
    }

    [Fact]
    public void AnAchievementIsUnlockedAndShownOnceEvenAfterARestart()
    {
        OpenStroopLevels();
        PlayStroopLevel(1, AlwaysRight);
        Assert.Equal(new[] { Reached3BarsOn1LevelId }, PlayGameServices.UnlockedAchievements);
        // Exactly one unlock notice shows for the first three-star level.
        Assert.Equal(1, Engine.Shown.Count(line => line.StartsWith("Achievements unlocked: ")));

        Player.Click("RetryButton");
        // A second three-star run unlocks nothing new, so the notice count stays at one.
        PlayStroopTo(AlwaysRight);
        Assert.Equal(1, Engine.Shown.Count(line => line.StartsWith("Achievements unlocked: ")));

        // After a restart another three-star level posts no unlock and shows no notice, so the
        // earlier unlock is remembered across runs.
        Restart();
        OpenStroopLevels();
        PlayStroopLevel(2, AlwaysRight);
        Assert.Equal(3, LevelOf(GameType.StroopTest, LevelType.Level2).Stars);
        Assert.Empty(PlayGameServices.UnlockedAchievements);
        Assert.DoesNotContain(Engine.Shown, line => line.StartsWith("Achievements unlocked: "));
    }

    [Fact]
    public void FinishingBiggerOrSmallersLastLevelUnlocksTheSplitBrainAchievement()
    {
        // Four games are completed and Bigger or Smaller's first two levels marked played, leaving
        // its third level as the only one unplayed.
        PlayAllLevels(GameType.StroopTest, GameType.SpellTest, GameType.OddOneOut, GameType.RightOrWrong);
        Game bigSmall = State.Games.Find(GameType.BiggerOrSmaller);
        bigSmall.IsFirstTimeToPlay = false;
        bigSmall.FindLevel(LevelType.Level1).IsPlayed = true;
        bigSmall.FindLevel(LevelType.Level2).IsPlayed = true;
        Restart();
        Player.Tap("BigSmallButton");
        Player.Click("Level3");
        Assert.Equal("BigSmall", Scene);
        // Waiting 32 seconds without answering lets the timed level end on its own.
        Player.Wait(32);
        Assert.Equal("Scoring", Scene);
        Assert.Contains(UnlockedSplitBrainGameId, PlayGameServices.UnlockedAchievements);
        Assert.Contains("Achievements unlocked: " + UnlockedSplitBrainGameId, Engine.Shown);
    }
}
