/*
 * Plays each mini-game through the shared player harness. Saved progress is set on State, the game
 * restarts, and the player taps through the main menu and the level menu into a level. The answer
 * is then worked out from the screen text or from the scene script's current puzzle, and the
 * matching button is clicked. Each test checks the score text, the scene reached, and what was
 * saved or sent out. Progress changes always come before Restart, and menu taps always come after
 * it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Model;
using Model.RightWrongGame;
using Model.StroopGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The mini-games (jobs 5 to 10) and the back key in a game (job 20), each entered from the
/// main menu and answered as a player answers: by reading the screen or the scene's script
/// and pressing the matching button.
/// </summary>
public class MiniGameTests : PlayerTest
{
    /// <summary>
    /// Each game here unlocks only once every level of the game before it has been played. Split
    /// brain is not in this list; it opens after all five are played.
    /// </summary>
    private static readonly GameType[] UnlockOrder =
    {
        GameType.StroopTest, GameType.SpellTest, GameType.OddOneOut, GameType.RightOrWrong, GameType.BiggerOrSmaller
    };

    /// <summary>
    /// Main-menu button names for the five games that have level menus. Split brain has no entry,
    /// so OpenSplitBrain taps it by name.
    /// </summary>
    private static readonly Dictionary<GameType, string> MenuButtons = new Dictionary<GameType, string>
    {
        { GameType.StroopTest, "StroopButton" },
        { GameType.SpellTest, "SpellTestButton" },
        { GameType.OddOneOut, "OddOneOutButton" },
        { GameType.RightOrWrong, "RightWrongButton" },
        { GameType.BiggerOrSmaller, "BigSmallButton" }
    };

    /// <summary>
    /// These are compared exactly with Assert.Equal against outline and letter colours, so they
    /// must be pure green and pure red.
    /// </summary>
    private static readonly Color Green = new Color(0, 1, 0);
    private static readonly Color Red = new Color(1, 0, 0);

    // ---- Getting there -------------------------------------------------------------------

    /// <summary>
    /// Set-up: the games before this one played through, this game's first levels played and
    /// its tutorial seen; then the player opens its level menu from the main menu.
    /// </summary>
    private static void OpenLevelMenu(GameType game, int levelsPlayed = 0)
    {
        // TakeWhile gives the games before this one. For OddOneOut that is Stroop and SpellTest;
        // for StroopTest it gives an empty array.
        PlayAllLevels(UnlockOrder.TakeWhile(g => g != game).ToArray());
        Game chosen = State.Games.Find(game);
        // Marks the first levels in list order as played, so levelsPlayed: 2 also lets level 3 be
        // opened from the menu.
        foreach (Level level in chosen.Levels.Take(levelsPlayed))
        {
            level.IsPlayed = true;
        }
        // Without this, the first tap opens the tutorial instead of the level menu.
        chosen.IsFirstTimeToPlay = false;
        Restart();
        Player.Tap(MenuButtons[game]);
        Assert.Equal("MainMenus", Scene);
    }

    /// <summary>
    /// Each game loads its own scene name, for example "Stroop" or "RightWrong", so the caller
    /// passes the one it expects.
    /// </summary>
    private static void PlayLevel(int level, string scene)
    {
        Player.Click("Level" + level);
        Assert.Equal(scene, Scene);
    }

    private static void OpenSplitBrain()
    {
        // Every game in UnlockOrder must be played before the split button opens the split screen.
        PlayAllLevels(UnlockOrder);
        Restart();
        Player.Tap("SplitButton");
        Assert.Equal("SplitScreen", Scene);
    }

    private static string ScoreShown()
    {
        return Find<Text>("Score").text;
    }

    /// <summary>
    /// Lets the game's time run out: still playing a second before, the score screen just
    /// after, and the level keeps the score it shows, once.
    /// </summary>
    private static void AssertTimeRunsOutAndTheScoreIsSaved(GameType game, float secondsLeft)
    {
        // Waiting one second short and then a further 1.5 s places the end of play inside that
        // window. Single() also checks that exactly one score was added to level 1.
        Player.Wait(secondsLeft - 1);
        Assert.NotEqual("Scoring", Scene);
        Player.Wait(1.5f);
        Assert.Equal("Scoring", Scene);
        int shown = int.Parse(Find<Text>("TotalScore").text);
        Assert.Equal(State.CurrentScore.Value, shown);
        Assert.Equal(shown, LevelOf(game, LevelType.Level1).Scores.Single().Value);
    }

    /// <summary>
    /// Answers with under half a second of the question's time left, so that the time runs out
    /// during the half-second pause that shows the answer.
    /// </summary>
    private static void AnswerInTheLastHalfSecond(GameTimer timer, string button)
    {
        // Leaves 0.4 s on the question clock, which is less than the half-second pause after an
        // answer.
        Player.Wait(timer.CurrentSessionTime - 0.4f);
        Player.Click(button);
    }

    // ---- Reading the puzzles -------------------------------------------------------------

    internal static string StroopChoice(StroopGame question, bool right)
    {
        // Scans only the first three choices. It takes the first index where "is correct" equals
        // right, so right = false gives the first wrong choice; the button names run Choice1 to
        // Choice3.
        int index = Enumerable.Range(0, 3).First(i => (question.AnswerChoices[i] == question.CorrectAnswer) == right);
        return "Choice" + (index + 1);
    }

    private static void AssertStroopAsks(StroopGameType type)
    {
        Stroop game = Find<Stroop>("Stroop");
        StroopGame question = game.Context;
        Assert.Equal(type, question.Type);
        // A colour question asks for the ink, a word question asks for the word. The other
        // property must differ, so each question really sets word against ink.
        StroopColor asked = type == StroopGameType.Color ? question.QuestionColor : question.QuestionWord;
        StroopColor other = type == StroopGameType.Color ? question.QuestionWord : question.QuestionColor;
        Assert.Equal(question.CorrectAnswer, asked);
        Assert.NotEqual(question.CorrectAnswer, other);
        Assert.Contains(question.CorrectAnswer, question.AnswerChoices);
        // The label shows the word in capitals, tinted in the ink colour.
        Assert.Equal(question.QuestionWord.ToString().ToUpper(), game.LabelQuestion.text);
        Assert.Equal(StroopGame.ConvertStroopColorToRGB(question.QuestionColor), game.LabelQuestion.color);
        Assert.Equal(type == StroopGameType.Color ? "pick the ink colour" : "pick the word", game.ImageGameType.sprite.name);
    }

    /// <summary>
    /// The value of a formula as written on the screen ("12 x 3 - 4"), times and divide first.
    /// </summary>
    private static double Evaluate(string formula)
    {
        // Tokens alternate between numbers and operators, so operators sit at odd indexes. For "12
        // x 3 - 4", the x step writes "36" into index 0 and removes "x" and "3". Moving i back by
        // 2 makes the next step look at index 1 again, where "-" now sits. The second pass then
        // gives 36 - 4 = 32.
        List<string> tokens = formula.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        for (int i = 1; i < tokens.Count; i += 2)
        {
            if (tokens[i] == "x" || tokens[i] == "÷")
            {
                double a = Number(tokens[i - 1]);
                double b = Number(tokens[i + 1]);
                // Invariant culture keeps a decimal result such as 2.5 readable by Number,
                // whatever the machine's locale.
                tokens[i - 1] = (tokens[i] == "x" ? a * b : a / b).ToString(CultureInfo.InvariantCulture);
                tokens.RemoveRange(i, 2);
                i -= 2;
            }
        }
        double value = Number(tokens[0]);
        for (int i = 1; i < tokens.Count; i += 2)
        {
            // After the first pass only + and - remain, so any other operator is taken as minus.
            value = tokens[i] == "+" ? value + Number(tokens[i + 1]) : value - Number(tokens[i + 1]);
        }
        return value;
    }

    private static double Number(string text)
    {
        return double.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Whether the right-or-wrong formula on the screen ("3 + 4 = 7") holds.
    /// </summary>
    private static bool FormulaShownHolds()
    {
        // Splits "3 + 4 = 7" into the formula and the stated result. The two values are compared
        // as exact doubles.
        string[] sides = Find<Text>("Formula").text.Split('=');
        return Evaluate(sides[0]) == Number(sides[1].Trim());
    }

    private static string BigSmallChoice(bool right)
    {
        double top = Evaluate(Find<Text>("TopFormula").text);
        double bottom = Evaluate(Find<Text>("BottomFormula").text);
        bool bigger = Find<Text>("Problem").text == "BIGGER";
        // Works out whether the top formula is the one the problem asks for. For BIGGER with top
        // 10 and bottom 7, the top is asked, so right = false returns the bottom button. On a tie,
        // the bottom counts as asked.
        bool topIsAsked = bigger ? top > bottom : top < bottom;
        return topIsAsked == right ? "TopFormulaButton" : "BottomFormulaButton";
    }

    /// <summary>
    /// Taps the word's letters in order among the jumbled ones, each button once.
    /// </summary>
    private static void SpellWord(string word, string prefix, Func<int, string> jumbledLetter, Action<int, int> afterLetter)
    {
        // Remembers buttons already pressed, so a letter that appears twice in the word is taken
        // from two different buttons. First throws if no unused button out of 1 to 8 holds the
        // letter.
        List<int> used = new List<int>();
        for (int i = 0; i < word.Length; i++)
        {
            int position = Enumerable.Range(1, 8).First(p => !used.Contains(p) && jumbledLetter(p) == word[i].ToString());
            used.Add(position);
            Player.Click(prefix + "Letter" + position);
            // Lets the caller check the screen after each press, given the letter's 0-based index
            // and the button's 1-based position.
            afterLetter(i, position);
        }
    }

    /// <summary>
    /// Answers a split-brain panel's puzzle rightly, whichever of the five games it dealt.
    /// </summary>
    internal static void AnswerSplitPanelRightly(string side)
    {
        // Reads the answer from the panel's own puzzle, not from the screen. Each button name
        // starts with the side, "Left" or "Right".
        SplitBrainPanels panel = Find<SplitBrainPanels>(side + "Panel");
        switch (panel.CurrentGameType)
        {
            case GameType.BiggerOrSmaller:
                Player.Click(side + (panel.CurrentBigSmallGame.IsCorrectFormulaOnTop ? "TopFormulaButton" : "BottomFormulaButton"));
                break;
            case GameType.RightOrWrong:
                Player.Click(side + (panel.CurrentRightWrongGame.AnswerGoal == RightWrongGame.AnswerType.Right ? "RightButton" : "WrongButton"));
                break;
            case GameType.OddOneOut:
                // UniqueGridIndex counts from 0, like the picture names Picture0 to Picture8.
                Player.Click(side + "Picture" + panel.CurrentOddOneOutGame.UniqueGridIndex);
                break;
            case GameType.StroopTest:
                Player.Click(side + StroopChoice(panel.CurrentStroopGame, true));
                break;
            case GameType.SpellTest:
                // The jumbled string is indexed from 0 while button positions start at 1, hence p
                // - 1 in the lookup below.
                string jumbled = panel.CurrentSpellTestGame.JumbledWord;
                SpellWord(panel.CurrentSpellTestGame.Word, side, p => jumbled[p - 1].ToString(), (i, p) => { });
                break;
        }
    }

    // ---- Job 5: Stroop test --------------------------------------------------------------

    [Fact]
    public void StroopRightDotAddsFiveWrongOrTimedOutTakesFiveAndThe31SecondScoreIsSaved()
    {
        // Steps: a right answer gives 5, a wrong one brings it back to 0, and a whole unanswered
        // question gives -5. A right answer in the last half second then brings it back to 0.
        OpenLevelMenu(GameType.StroopTest);
        PlayLevel(1, "Stroop");

        Player.Click(StroopChoice(Find<Stroop>("Stroop").Context, true));
        Assert.Equal("5", ScoreShown());
        Player.Click(StroopChoice(Find<Stroop>("Stroop").Context, false));
        Assert.Equal("0", ScoreShown());
        Player.Wait(GameState.MAX_SESSION_TIME_IN_SECONDS);
        Assert.Equal("-5", ScoreShown());
        AnswerInTheLastHalfSecond(Find<Stroop>("Stroop").Timer, StroopChoice(Find<Stroop>("Stroop").Context, true));
        Assert.Equal("0", ScoreShown());

        // The seconds left are read from the game timer, so the end check does not depend on how
        // long the answers above took.
        AssertTimeRunsOutAndTheScoreIsSaved(GameType.StroopTest, Find<Stroop>("Stroop").Timer.CurrentGameTime);
    }

    [Fact]
    public void StroopLevelsAskForTheInkColourTheWordOrAMixOfBoth()
    {
        // Two levels played, so all three Stroop levels can be entered.
        OpenLevelMenu(GameType.StroopTest, levelsPlayed: 2);

        PlayLevel(1, "Stroop");
        AssertStroopAsks(StroopGameType.Color);
        Player.Back();

        PlayLevel(2, "Stroop");
        AssertStroopAsks(StroopGameType.Word);
        Player.Back();

        PlayLevel(3, "Stroop");
        // Level 3 deals colour and word questions, never the Mix type itself. Each round is
        // answered rightly so the next question is dealt.
        for (int round = 0; round < 4; round++)
        {
            StroopGameType drawn = Find<Stroop>("Stroop").Context.Type;
            Assert.NotEqual(StroopGameType.Mix, drawn);
            AssertStroopAsks(drawn);
            Player.Click(StroopChoice(Find<Stroop>("Stroop").Context, true));
        }
    }

    // ---- Job 6: spell test ---------------------------------------------------------------

    [Fact]
    public void SpellTestTappingTheWordsLettersInOrderFillsTheAnswerAndScoresFiveAWord()
    {
        OpenLevelMenu(GameType.SpellTest);
        PlayLevel(1, "SpellTest");

        string word = Find<Text>("Word").text;
        Assert.Equal(5, word.Length);
        // Here the jumbled letters are read from the screen's Jumbled texts rather than from the
        // game's data.
        SpellWord(word, "", p => Find<Text>("Jumbled" + p).text, (i, p) =>
        {
            // The last letter completes the word and a new word is dealt, so only the earlier
            // letters are checked. The word is hidden, the answer slot is filled and not white,
            // and the used jumbled letter turns white.
            if (i < word.Length - 1)
            {
                Assert.False(Engine.Find("Word").activeInHierarchy);
                Assert.Equal(word[i].ToString(), Find<Text>("Answer" + (i + 1)).text);
                Assert.NotEqual(Color.white, Find<Text>("Answer" + (i + 1)).color);
                Assert.Equal(Color.white, Find<Text>("Jumbled" + p).color);
            }
        });
        Assert.Equal("5", ScoreShown());

        string next = Find<Text>("Word").text;
        Assert.NotEqual(word, next);
        // The first button whose letter is not the next word's first letter counts as a wrong tap.
        int wrong = Enumerable.Range(1, 8).First(p => Find<Text>("Jumbled" + p).text != next[0].ToString());
        Player.Click("Letter" + wrong);
        Assert.Equal("0", ScoreShown());

        // 0.6 s to enter and 3.6 s of letters so far, of 46.
        AssertTimeRunsOutAndTheScoreIsSaved(GameType.SpellTest, 46 - 4.2f);
    }

    // ---- Job 7: odd one out --------------------------------------------------------------

    [Fact]
    public void OddOneOutRightPictureAddsFiveAndAWrongOneOrTimeoutTakesFiveOutliningTheRightOneGreen()
    {
        OpenLevelMenu(GameType.OddOneOut);
        PlayLevel(1, "OddOneOut");
        OddOneOut game = Find<OddOneOut>("OddOneOut");

        int unique = game.Context.UniqueGridIndex;
        string[] pictures = Enumerable.Range(0, 9).Select(i => Find<Button>("Picture" + i).image.sprite.name).ToArray();
        // Picture (unique + 1) % 9 is never the odd one, and with unique = 8 it is Picture0.
        // Exactly one picture may differ from it.
        Assert.Single(pictures.Where((name, i) => name != pictures[(unique + 1) % 9]));
        Player.Click("Picture" + unique);
        Assert.Equal("5", ScoreShown());

        // The next grid has 9 seconds; the timeout's outlines show for half a second.
        Player.Wait(9);
        Assert.Equal("0", ScoreShown());
        // Read again during the timeout's half-second display, the index names the picture
        // outlined green.
        unique = game.Context.UniqueGridIndex;
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal(i == unique ? Green : Red, Find<Outline>("Picture" + i).effectColor);
        }

        // Once the outlines have passed, a picture next to the odd one is tapped as a wrong
        // answer.
        Player.Wait(0.5f);
        Player.Click("Picture" + ((game.Context.UniqueGridIndex + 1) % 9));
        Assert.Equal("-5", ScoreShown());
    }

    [Fact]
    public void OddOneOutGivesNineSevenOrFiveSecondsAGridByLevel()
    {
        OpenLevelMenu(GameType.OddOneOut, levelsPlayed: 2);
        int[] seconds = { 9, 7, 5 };
        for (int level = 1; level <= 3; level++)
        {
            PlayLevel(level, "OddOneOut");
            // One second short of the level's grid time the score is still 0. The timeout then
            // takes 5, and Back returns to the level menu for the next level.
            Player.Wait(seconds[level - 1] - 1);
            Assert.Equal("0", ScoreShown());
            Player.Wait(1);
            Assert.Equal("-5", ScoreShown());
            Player.Back();
        }
    }

    // ---- Job 8: right or wrong -----------------------------------------------------------

    [Fact]
    public void RightOrWrongMatchingButtonAddsFiveAndTheOtherTakesFive()
    {
        OpenLevelMenu(GameType.RightOrWrong);
        PlayLevel(1, "RightWrong");

        Player.Click(FormulaShownHolds() ? "RightButton" : "WrongButton");
        Assert.Equal("5", ScoreShown());
        Player.Click(FormulaShownHolds() ? "WrongButton" : "RightButton");
        Assert.Equal("0", ScoreShown());
        AnswerInTheLastHalfSecond(Find<RightWrong>("RightWrong").Timer, FormulaShownHolds() ? "RightButton" : "WrongButton");
        Assert.Equal("5", ScoreShown());

        // Opened with no level chosen, the game goes back to the level menu.
        Player.Back();
        // Loads the scene directly, with no level chosen; the game then sends the player back to
        // MainMenus.
        Application.LoadLevel("RightWrong");
        Player.Wait(0.1f);
        Assert.Equal("MainMenus", Scene);
    }

    // ---- Job 9: bigger or smaller --------------------------------------------------------

    [Fact]
    public void BiggerOrSmallerRightFormulaAddsFiveTheOtherTakesFiveAndTheLevelKeepsOneScore()
    {
        OpenLevelMenu(GameType.BiggerOrSmaller);
        PlayLevel(1, "BigSmall");

        Player.Click(BigSmallChoice(true));
        Assert.Equal("5", ScoreShown());
        Player.Click(BigSmallChoice(false));
        Assert.Equal("0", ScoreShown());

        // The seconds left are the full game time less 1.8 s.
        AssertTimeRunsOutAndTheScoreIsSaved(GameType.BiggerOrSmaller, GameState.MAX_GAME_TIME_IN_SECONDS - 1.8f);
    }

    // ---- Job 10: split brain -------------------------------------------------------------

    [Fact]
    public void SplitBrainSharesOneScoreAcrossItsPanelsAndSavesAndPostsItWhenTheSixLivesRunOut()
    {
        OpenSplitBrain();
        // All six life images start as "life", and both panels are shown at once.
        Assert.All(Enumerable.Range(1, 6), i => Assert.Equal("life", Find<Image>("Life" + i).sprite.name));
        Assert.True(Engine.Find("LeftPanel").activeInHierarchy && Engine.Find("RightPanel").activeInHierarchy);

        // A wrong letter in a spelling round shows the rest of the word in red, and costs a life.
        SplitBrainPanels left = Find<SplitBrainPanels>("LeftPanel");
        // Redeals the left panel until it holds a spelling puzzle.
        while (left.CurrentGameType != GameType.SpellTest)
        {
            left.RestartGame();
        }
        string word = left.CurrentSpellTestGame.Word;
        Engine.Click(Find<Button>("LeftLetter" + Enumerable.Range(1, 8).First(p => Find<Text>("LeftJumbled" + p).text != word.Substring(0, 1))));
        // After the wrong letter, every answer slot holds its letter of the word, in red.
        Assert.All(Enumerable.Range(0, word.Length), i =>
        {
            Assert.Equal(word.Substring(i, 1), Find<Text>("LeftAnswer" + (i + 1)).text);
            Assert.Equal(Red, Find<Text>("LeftAnswer" + (i + 1)).color);
        });
        // Lets the wrong answer's display pass before the next puzzles are answered.
        Player.Wait(Player.SettleSeconds);

        AnswerSplitPanelRightly("Left");
        Assert.Equal("5", ScoreShown());
        AnswerSplitPanelRightly("Right");
        Assert.Equal("10", ScoreShown());

        // Each panel's 10-second puzzle times out once: a life lost on each side.
        Player.Wait(10.5f);
        Assert.Equal("10", ScoreShown());
        // Three lives are gone: one for the wrong letter and one for each panel's timeout. The
        // lost ones show in the last three images.
        Assert.Equal(new[] { "life", "life", "life", "life lost", "life lost", "life lost" },
            Enumerable.Range(1, 6).Select(i => Find<Image>("Life" + i).sprite.name));

        // The remaining lives run out, the shared score of 10 is saved once under LeftRight
        // SingleLevel, and it is posted as a long to the best split-brain board.
        Player.Wait(40);
        Assert.Equal("Scoring", Scene);
        Assert.Equal(10, LevelOf(GameType.LeftRight, LevelType.SingleLevel).Scores.Single().Value);
        string board = State.FindLeaderboardSettings(LeaderboardType.BestSplitBrain).Id;
        Assert.Contains(10L, PlayGameServices.Scores[board]);
    }

    // ---- Job 20: the back key in a game --------------------------------------------------

    [Fact]
    public void BackKeyInAGameCancelsTheLevelUnsavedLogsItShowsTheDueAdAndReturnsToTheLevelMenu()
    {
        OpenLevelMenu(GameType.StroopTest);
        PlayLevel(1, "Stroop");
        // One right answer gives the level a score before Back, yet none is kept and the level is
        // not marked played.
        Player.Click(StroopChoice(Find<Stroop>("Stroop").Context, true));

        Player.Back();

        Assert.Equal("MainMenus", Scene);
        Assert.Null(State.CurrentLevel);
        Level level = LevelOf(GameType.StroopTest, LevelType.Level1);
        Assert.Empty(level.Scores);
        Assert.False(level.IsPlayed);
        Assert.Contains("event: category StroopTest - Level1, action Canceled", State.GoogleAnalytics.Dispatched);
        Assert.Contains(Engine.Shown, line => line.StartsWith("interstitial ad"));
    }

    [Fact]
    public void BackKeyInSplitBrainCancelsItUnsavedAndReturnsToTheMainMenu()
    {
        OpenSplitBrain();

        Player.Back();

        // Split brain has no level menu, so Back returns to the main menu scene.
        Assert.Equal("OutsideScene", Scene);
        Assert.Empty(LevelOf(GameType.LeftRight, LevelType.SingleLevel).Scores);
        Assert.Contains("event: category LeftRight - SingleLevel, action Canceled", State.GoogleAnalytics.Dispatched);
        Assert.Contains(Engine.Shown, line => line.StartsWith("interstitial ad"));
    }
}
