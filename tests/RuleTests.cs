/*
 * Calls the model classes directly on the state that the PlayerTest constructor starts, and checks
 * the rules the games rest on: star thresholds, the word list, saved scores, level and game
 * unlocking, how the ad manager counts skips and retries, the formula strategies and guards, and
 * the arithmetic, spelling and Stroop games and their timer. Many tests sample a random generator
 * hundreds of times and require both that every sample keeps a rule and that each outcome turns up
 * at least once. The private helpers at the end build star rules and ad managers, raise a failed
 * ad load through reflection, and check formulas against an independent Apply. State reads
 * App.Instance, so after Restart it returns the newly loaded object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Model;
using Model.Formula;
using Model.SpellingGame;
using Model.StroopGame;
using UnityEngine;
using Xunit;
using BS = Model.BigSmallGame;
using RW = Model.RightWrongGame;

/// <summary>
/// The rules the game's jobs rest on, called on the model classes directly.
/// </summary>
public class RuleTests : PlayerTest
{
    /// <summary>
    /// Short aliases for the operator lists and formula literals below.
    /// </summary>
    private const OperatorType Add = OperatorType.Addition;
    private const OperatorType Sub = OperatorType.Subtraction;
    private const OperatorType Mul = OperatorType.Multiplication;
    private const OperatorType Div = OperatorType.Division;

    /// <summary>
    /// Walks every shipped level and checks the edges of each star threshold, not just one sample
    /// score.
    /// </summary>
    [Fact]
    public void ShippedStarRulesGiveEveryLevelZeroToThreeStarsByItsBestScore()
    {
        StarRules rules = State.StarRules;
        foreach (Level level in State.Games.SelectMany(game => game.Levels))
        {
            GameType game = level.Parent.Type;
            // A level with no score earns no stars.
            Assert.Equal(0, rules.CalculateStars(game, level.Type, null));
            Assert.Equal(0, rules.CalculateStars(game, level.Type, new Score { Value = 0 }));
            int previous = 0;
            for (int stars = 1; stars <= 3; stars++)
            {
                StarRule rule = rules.Find(game, level.Type, stars);
                Assert.True(rule != null, "No " + stars + "-star rule for " + game + " " + level.Type);
                // previous starts at 0, so this also forces the one-star minimum to be at least 1,
                // which is why a zero score earns no star.
                Assert.True(rule.MinimumScoreValue > previous, game + " " + level.Type + " minimums must rise");
                // For example, if the two-star minimum were 20, a score of 19 must give 1 star and
                // a score of 20 must give 2.
                Assert.Equal(stars - 1, rules.CalculateStars(game, level.Type, new Score { Value = rule.MinimumScoreValue - 1 }));
                Assert.Equal(stars, rules.CalculateStars(game, level.Type, new Score { Value = rule.MinimumScoreValue }));
                previous = rule.MinimumScoreValue;
            }
            // A score far above the three-star minimum stays capped at 3.
            Assert.Equal(3, rules.CalculateStars(game, level.Type, new Score { Value = previous + 1000 }));
        }
        // Two fixed spot checks pin shipped thresholds: 100 on LeftRight reaches three stars, and
        // 15 on Stroop level 1 earns exactly one.
        Assert.Equal(3, rules.CalculateStars(GameType.LeftRight, LevelType.SingleLevel, new Score { Value = 100 }));
        Assert.Equal(1, rules.CalculateStars(GameType.StroopTest, LevelType.Level1, new Score { Value = 15 }));
    }

    [Fact]
    public void CalculateStarsPicksTheMostStarsWhoseMinimumIsMetWhateverTheRuleOrder()
    {
        // The rules are listed out of star order, plus a Level2 rule with minimum 0. If lookups
        // ignored the level, that rule would give every Level1 score three stars.
        StarRules rules = new StarRules
        {
            RuleDefinitions = new[]
            {
                Rule(LevelType.Level1, 3, 30), Rule(LevelType.Level1, 1, 10), Rule(LevelType.Level1, 2, 20), Rule(LevelType.Level2, 3, 0),
            },
        };
        int[] stars = new[] { 9, 10, 19, 20, 30, 99 }
            .Select(value => rules.CalculateStars(GameType.StroopTest, LevelType.Level1, new Score { Value = value })).ToArray();
        // Trace: 9 meets no minimum, so 0; 10 and 19 meet only the 10, so 1; 20 gives 2; 30 and 99
        // give 3.
        Assert.Equal(new[] { 0, 1, 1, 2, 3, 3 }, stars);
    }

    [Fact]
    public void ShippedWordListHasEnoughUpperCaseWordsOfFiveToEightLetters()
    {
        // Every length from 5 to 8 needs at least 25 distinct words of exactly that many capital
        // letters.
        foreach (int length in new[] { 5, 6, 7, 8 })
        {
            List<string> words = State.WordList.Find(length);
            Assert.True(words.Count >= 25, words.Count + " words of " + length + " letters");
            Assert.All(words, word => Assert.Matches("^[A-Z]{" + length + "}$", word));
            Assert.Equal(words.Count, words.Distinct().Count());
        }

        // A game never deals a word twice and waits for an unused one, so each level needs more
        // words than a 46 s game can deal at one word every half second.
        int mostWordsInAGame = (int)(46 / 0.5f) + 1;
        // 46 / 0.5 is 92, plus one is 93, so each pool must hold at least 94 words. Six- and
        // seven-letter words are counted together because one spelling level deals both lengths.
        Assert.True(State.WordList.Find(5).Count > mostWordsInAGame);
        Assert.True(State.WordList.Find(6).Count + State.WordList.Find(7).Count > mostWordsInAGame);
        Assert.True(State.WordList.Find(8).Count > mostWordsInAGame);
    }

    [Fact]
    public void ScoresAddedToALevelAreReadBackWithTheirStarsAfterARestart()
    {
        // A fixed timestamp, so its exact value can be compared after the data is read back.
        DateTime achieved = new DateTime(2021, 3, 4, 5, 6, 7);
        State.AddScoreToLevelByTypes(GameType.OddOneOut, LevelType.Level2, new Score { Value = 10, Achieved = achieved });
        State.AddScoreToLevelByTypes(GameType.OddOneOut, LevelType.Level2, new Score { Value = 30, Achieved = achieved });
        // The old state object is kept to show that Restart built a new one from saved data.
        GameState before = State;

        Restart();

        Assert.NotSame(before, State);
        Level level = State.Games.Find(GameType.OddOneOut).FindLevel(LevelType.Level2);
        // Scores are read back highest first, whatever order they were added in.
        Assert.Equal(new[] { 30, 10 }, level.Scores.Select(score => score.Value));
        Assert.Equal(achieved, level.HighScore.Achieved);
        // 30 points earns two stars on this level, and the total of 2 shows that no other level
        // contributes.
        Assert.Equal(2, level.Stars);
        Assert.Equal(2, State.StarsTotal);
        // A level that was never scored reports no scores after the reload.
        Assert.False(State.Games.Find(GameType.OddOneOut).FindLevel(LevelType.Level1).IsScores);
    }

    [Fact]
    public void ScoresKeepTheBestThreeHighestFirstAndAnEmptyOneHasNoHighestOrLowest()
    {
        Scores scores = new Scores { BaseDataKey = "RuleTestsScores" };
        // Assert.Throws requires the exact type System.Exception, so reading Highest or Lowest of
        // an empty list must throw that type and not a subclass.
        Assert.Throws<Exception>(() => scores.Highest);
        Assert.Throws<Exception>(() => scores.Lowest);
        // Trace: 20, 40, 30 are kept as 40, 30, 20; then 10, below the lowest of a full list, is
        // dropped; 35 pushes out 20; 50 pushes out 30, leaving 50, 40, 35.
        AddScores(scores, 20, 40, 30);
        Assert.Equal(new[] { 40, 30, 20 }, scores.Select(score => score.Value));
        AddScores(scores, 10);
        Assert.Equal(new[] { 40, 30, 20 }, scores.Select(score => score.Value));
        AddScores(scores, 35);
        Assert.Equal(new[] { 40, 35, 30 }, scores.Select(score => score.Value));
        AddScores(scores, 50);
        Assert.Equal(50, scores.Highest.Value);
        Assert.Equal(35, scores.Lowest.Value);
    }

    [Fact]
    public void EachGameStartsOnLevel1AndItsLevelsUnlockInOrderOnlyPastPlayedOnes()
    {
        // Every three-level game holds Level1 to Level3 in order, each pointing back to its game,
        // and only Level1 starts unlocked.
        LevelType[] three = { LevelType.Level1, LevelType.Level2, LevelType.Level3 };
        foreach (Game game in State.All3LevelGames)
        {
            Assert.Equal(three, game.Levels.Select(level => level.Type));
            Assert.All(game.Levels, level => Assert.Same(game, level.Parent));
            Assert.Equal(new[] { LevelType.Level1 }, game.ProgressManager.Unlocked.Select(level => level.Type));
            Assert.Equal(new[] { LevelType.Level2, LevelType.Level3 }, LockedLevels(game));
        }
        // LeftRight has exactly one level, of type SingleLevel.
        Assert.Equal(LevelType.SingleLevel, State.Games.Find(GameType.LeftRight).Levels.Single().Type);

        Game stroop = State.Games.Find(GameType.StroopTest);
        stroop.FindLevel(LevelType.Level1).IsPlayed = true;
        // Update recomputes the unlocked and locked lists from the IsPlayed flags, so the test
        // calls it after each change.
        stroop.ProgressManager.Update();
        Assert.Equal(new[] { LevelType.Level3 }, LockedLevels(stroop));

        Game spell = State.Games.Find(GameType.SpellTest);
        // Level2 played out of order unlocks nothing, because it sits behind an unplayed Level1.
        // Once Level1 is played, Level3 opens as well, because Level2 was already played.
        spell.FindLevel(LevelType.Level2).IsPlayed = true;
        spell.ProgressManager.Update();
        Assert.Equal(new[] { LevelType.Level2, LevelType.Level3 }, LockedLevels(spell));
        spell.FindLevel(LevelType.Level1).IsPlayed = true;
        spell.ProgressManager.Update();
        Assert.Empty(LockedLevels(spell));
    }

    [Fact]
    public void OnlyStroopIsOpenAtFirstAndGamesUnlockInOrderOnceTheOneBeforeIsFullyPlayed()
    {
        // ProgessManager is the property's name as it stands.
        GameProgressManager progress = State.ProgessManager;
        Assert.Equal(new[] { GameType.StroopTest }, progress.Unlocked.Select(game => game.Type));
        // The order of the locked list is the order in which games unlock.
        Assert.Equal(new[] { GameType.SpellTest, GameType.OddOneOut, GameType.RightOrWrong, GameType.BiggerOrSmaller, GameType.LeftRight },
            progress.Locked.Select(game => game.Type));

        Game stroop = State.Games.Find(GameType.StroopTest);
        // Two of Stroop's three levels are not enough to unlock the next game.
        stroop.FindLevel(LevelType.Level1).IsPlayed = true;
        stroop.FindLevel(LevelType.Level2).IsPlayed = true;
        progress.Update();
        Assert.True(State.IsGameLocked(GameType.SpellTest));

        // With Stroop fully played, SpellTest unlocks. RightOrWrong stays locked even though it is
        // fully played, because unlocking follows the chain and no played game lets a later game
        // skip ahead.
        PlayAllLevels(GameType.StroopTest, GameType.RightOrWrong);
        progress.Update();
        Assert.Equal(new[] { GameType.OddOneOut, GameType.RightOrWrong, GameType.BiggerOrSmaller, GameType.LeftRight },
            progress.Locked.Select(game => game.Type));

        // Once SpellTest and OddOneOut are played, the already played RightOrWrong lets
        // BiggerOrSmaller open, and that opens LeftRight, the last in the chain.
        PlayAllLevels(GameType.SpellTest, GameType.OddOneOut, GameType.BiggerOrSmaller);
        progress.Update();
        Assert.Empty(progress.Locked);
        Assert.Equal(GameType.LeftRight, progress.LastUnlocked.Type);
    }

    [Fact]
    public void AdManagerShowsTheFirstReadyAdThenSkipsTwoAndShowsTheThirdAndNothingWhileInactive()
    {
        State.SetCurrentLevel(GameType.StroopTest, LevelType.Level1);
        AdManager ads = NewAdManager(true);

        // With nothing loaded, the first display shows nothing and makes one load request, after
        // which an ad is ready.
        ads.DisplayInterstitial();
        Assert.Equal(0, AdsShown());
        Assert.Equal(1, ads.InterstitialLoadAttempts);
        Assert.True(ads.IsInterstitialAdReady);

        // The second display shows the loaded ad and returns the state to NotRequested.
        ads.DisplayInterstitial();
        Assert.Equal(1, AdsShown());
        Assert.Equal(InterstitialAdState.NotRequested, ads.InterstitialAdState);

        // Trace: attempts 1 and 2 are skipped, so the count stays at 1; attempt 3 shows an ad, so
        // the count becomes 2.
        for (int attempt = 1; attempt <= 3; attempt++)
        {
            ads.RequestInterstitial();
            Assert.True(ads.IsInterstitialAdReady);
            ads.DisplayInterstitial();
            Assert.Equal(attempt < 3 ? 1 : 2, AdsShown());
        }

        ads.RequestInterstitial();
        // The display counter is set to the point where the next display would show an ad, so only
        // IsActive being false can stop it.
        ads.CurrentAdDisplayAttempt = ads.NumberOfAdsToSkip;
        ads.IsActive = false;
        ads.DisplayInterstitial();
        // A manager created inactive by Init ignores requests: it makes no load attempt and its
        // state stays NotRequested.
        AdManager inactive = NewAdManager(false);
        inactive.RequestInterstitial();
        inactive.DisplayInterstitial();
        Assert.Equal(2, AdsShown());
        Assert.Equal(InterstitialAdState.NotRequested, inactive.InterstitialAdState);
        Assert.Equal(0, inactive.InterstitialLoadAttempts);
    }

    [Fact]
    public void AdManagerRetriesAFailedLoadUpToTheMaximumThenShowsNothing()
    {
        State.SetCurrentLevel(GameType.StroopTest, LevelType.Level1);
        AdManager ads = NewAdManager(true);
        ads.RequestInterstitial();

        // Each failure below the maximum triggers another load. After failure n there are n + 1
        // attempts, and the manager reports ready again.
        for (int failure = 1; failure <= ads.MaximumInterstitialLoadAttempts; failure++)
        {
            FailAdLoad();
            Assert.Equal(failure + 1, ads.InterstitialLoadAttempts);
            Assert.True(ads.IsInterstitialAdReady);
        }
        // The one failure past the maximum leaves the state at RequestFailed, with no further
        // attempt and nothing to show.
        FailAdLoad();

        Assert.Equal(ads.MaximumInterstitialLoadAttempts + 1, ads.InterstitialLoadAttempts);
        Assert.Equal(InterstitialAdState.RequestFailed, ads.InterstitialAdState);
        ads.DisplayInterstitial();
        Assert.Equal(0, AdsShown());
    }

    [Fact]
    public void EveryStrategyDealsFormulasInItsLevelsRangesAndOperators()
    {
        // Arguments: the largest value of A and B, the largest value of C (0 means a two-variable
        // formula), then the operators expected between A and B and between B and C.
        AssertDeals(new BS.BiggerSmallerEasyStrategy(), 20, 0, new[] { Add }, null);
        AssertDeals(new BS.BiggerSmallerMediumStrategy(), 20, 0, new[] { Add, Sub }, null);
        AssertDeals(new BS.BiggerSmallerHardStrategy(), 10, 20, new[] { Mul, Div }, new[] { Add, Sub });
        AssertDeals(new RW.RightWrongEasyStrategy(), 30, 0, new[] { Add }, null);
        AssertDeals(new RW.RightWrongMediumStrategy(), 30, 0, new[] { Add, Sub }, null);
        AssertDeals(new RW.RightWrongHardStrategy(), 10, 30, new[] { Mul, Div }, new[] { Add, Sub });
    }

    [Fact]
    public void FormulasRejectValuesAndOperatorsOutsideTheirLevelAndDivideAsIntegers()
    {
        // Each formula accepts 0 and its maximum for every variable and rejects -1 and maximum +
        // 1. An operator outside the listed set throws.
        AssertGuards(new BS.EasyFormula(), 20, Add);
        AssertGuards(new BS.MediumFormula(), 20, Add, Sub);
        AssertGuards(new BS.HardFormula(), 10, 20);
        AssertGuards(new RW.EasyFormula(), 30, Add);
        AssertGuards(new RW.MediumFormula(), 30, Add, Sub);
        AssertGuards(new RW.HardFormula(), 10, 30);

        // Worked results: 2 - 15 = -13; 7 / 2 truncates to 3, and 3 + 3 = 6; 4 * 5 - 3 = 17; 3 -
        // 20 = -17; (7 / 2) - 1 = 2; 1 * 1 - 30 = -29. So results can be negative, and division
        // drops the remainder.
        Assert.Equal(-13f, new BS.MediumFormula { A = 2, B = 15, OperatorAB = Sub }.Result);
        Assert.Equal(6f, new BS.HardFormula { A = 7, B = 2, OperatorAB = Div, C = 3, OperatorBC = Add }.Result);
        Assert.Equal(17f, new BS.HardFormula { A = 4, B = 5, OperatorAB = Mul, C = 3, OperatorBC = Sub }.Result);
        Assert.Equal(-17f, new RW.MediumFormula { A = 3, B = 20, OperatorAB = Sub }.Result);
        Assert.Equal(2f, new RW.HardFormula { A = 7, B = 2, OperatorAB = Div, C = 1, OperatorBC = Sub }.Result);
        Assert.Equal(-29f, new RW.HardFormula { A = 1, B = 1, OperatorAB = Mul, C = 30, OperatorBC = Sub }.Result);
    }

    [Fact]
    public void RightOrWrongLevel3AsksOnlyExactDivisionsAndShowsTheResultItsGoalNeeds()
    {
        // Level3 deals HardFormula, which the cast below relies on.
        RW.RightWrongGame game = new RW.RightWrongGame(LevelType.Level3);
        HashSet<RW.RightWrongGame.AnswerType> goals = new HashSet<RW.RightWrongGame.AnswerType>();
        int divisions = 0;
        for (int i = 0; i < 300; i++)
        {
            game.LoadNextSession();
            RW.HardFormula formula = (RW.HardFormula)game.Formula;
            if (formula.OperatorAB == Div)
            {
                divisions++;
                // A division is dealt only when A is a larger exact multiple of B, so the quotient
                // is a whole number of at least 2, for example 12 / 4.
                Assert.True(formula.A > formula.B && formula.A % formula.B == 0, formula.ToString());
            }
            bool right = game.AnswerGoal == RW.RightWrongGame.AnswerType.Right;
            // A Right goal shows CorrectFormula and a Wrong goal shows BadFormula, and the shown
            // text ends with the matching result.
            Assert.Equal(right ? formula.CorrectFormula : formula.BadFormula, game.ProblemFormula);
            Assert.EndsWith("= " + (right ? formula.Result : formula.BadResult), game.ProblemFormula);
            goals.Add(game.AnswerGoal);
        }
        Assert.True(divisions > 0);
        // Within 300 rounds, both goals must appear.
        Assert.Equal(2, goals.Count);
    }

    [Fact]
    public void BigSmallSessionsGiveTwoDifferentResultsAtMostSixApartAndTheGoalPicksTheCorrectOne()
    {
        foreach (LevelType levelType in new[] { LevelType.Level1, LevelType.Level2, LevelType.Level3 })
        {
            BS.BigSmallViewModel model = new BS.BigSmallViewModel(State, levelType, false);
            HashSet<BS.BigSmallViewModel.AnswerType> goals = new HashSet<BS.BigSmallViewModel.AnswerType>();
            for (int i = 0; i < 200; i++)
            {
                model.LoadNextSession();
                float top = model.FormulaTop.Result;
                float bottom = model.FormulaBottom.Result;
                // The two results differ by 1 to 6 inclusive, so the comparison is never a tie.
                Assert.NotEqual(top, bottom);
                Assert.InRange(Math.Abs(top - bottom), 1f, 6f);
                Assert.Equal(Math.Max(top, bottom), model.BiggerFormula.Result);
                Assert.Equal(Math.Min(top, bottom), model.SmallerFormula.Result);
                bool bigger = model.AnswerGoal == BS.BigSmallViewModel.AnswerType.Bigger;
                // With the Bigger goal the correct formula is the bigger one, and otherwise it is
                // the smaller one; the wrong formula is always the other.
                Assert.Same(bigger ? model.BiggerFormula : model.SmallerFormula, model.CorrectFormula);
                Assert.Same(bigger ? model.SmallerFormula : model.BiggerFormula, model.WrongFormula);
                // Exactly one position, top or bottom, holds the correct formula.
                Assert.NotEqual(model.IsCorrectFormulaOnTop, model.IsCorrectFormulaOnBottom);
                // OfType keeps only the three-variable formulas, which are the only ones that can
                // divide.
                foreach (I3VariableFormula formula in new[] { model.FormulaTop, model.FormulaBottom }.OfType<I3VariableFormula>())
                {
                    Assert.True(formula.OperatorAB != Div || (formula.A > formula.B && formula.A % formula.B == 0), formula.ToString());
                }
                goals.Add(model.AnswerGoal);
            }
            Assert.Equal(2, goals.Count);
        }
    }

    [Fact]
    public void SpellTestDealsUnusedWordsOfItsLevelsLengthJumbledAmongEightLetters()
    {
        // Each spelling level maps to the word lengths it deals; SevenLetters deals both six- and
        // seven-letter words.
        foreach (KeyValuePair<SpellingGameType, int[]> kind in new Dictionary<SpellingGameType, int[]>
        {
            { SpellingGameType.FiveLetters, new[] { 5 } },
            { SpellingGameType.SevenLetters, new[] { 6, 7 } },
            { SpellingGameType.EightLetters, new[] { 8 } },
        })
        {
            SpellingGame game = new SpellingGame(kind.Key);
            List<string> dealt = new List<string>();
            for (int i = 0; i < 30; i++)
            {
                // Restart deals a new word and resets the position to 1, with the answer not yet
                // complete.
                game.Restart();
                dealt.Add(game.Word);
                Assert.Equal(1, game.NextLetterPosition);
                Assert.False(game.IsAnswerComplete);
                Assert.Matches("^[A-Z]{8}$", game.JumbledWord);
                // Each matched letter is removed from a copy of the jumble, so letters are checked
                // with their counts: a word with two E's needs two E's in the jumble. The jumble
                // is always eight letters, so shorter words are padded with other letters.
                string rest = game.JumbledWord;
                foreach (char letter in game.Word)
                {
                    Assert.True(rest.IndexOf(letter) >= 0, game.JumbledWord + " lacks a letter of " + game.Word);
                    rest = rest.Remove(rest.IndexOf(letter), 1);
                }
            }
            // 30 deals in a row must contain no repeated word.
            Assert.Equal(dealt.Count, dealt.Distinct().Count());
            // The set of dealt lengths must equal the mapped lengths exactly, so SevenLetters must
            // deal both 6 and 7 within 30 rounds.
            Assert.Equal(kind.Value, dealt.Select(word => word.Length).Distinct().OrderBy(length => length));
        }

        // Once every word of its length has been dealt, it deals them again instead of hanging.
        SpellingGame five = new SpellingGame(SpellingGameType.FiveLetters);
        int words = five.WordsList.Find(5).Count;
        // The loop runs words + 1 times, so it deals one word past the end of the list. The
        // 10-second wait turns a hang into a failed assertion instead of blocking the test run.
        Assert.True(Task.Run(() => { for (int i = 0; i <= words; i++) five.Restart(); }).Wait(TimeSpan.FromSeconds(10)),
            "Dealing one word more than the list holds never ended.");
    }

    [Fact]
    public void SpellTestTakesTheWordsLettersInOrderCompletesOnTheLastAndCannotMovePastIt()
    {
        SpellingGame game = new SpellingGame(SpellingGameType.EightLetters);
        game.Restart();
        // Positions count from 1: Word[position - 1] is the expected letter, and IsNextLetter
        // takes a 1-based index into JumbledWord.
        for (int position = 1; position <= game.TotalLetters; position++)
        {
            char next = game.Word[position - 1];
            Assert.Equal(next, game.NextLetter);
            Assert.True(game.IsNextLetter(game.JumbledWord.IndexOf(next) + 1));
            // FindIndex finds the first jumble letter that differs from the expected one, so a
            // repeated copy of the right letter is never tested as wrong.
            Assert.False(game.IsNextLetter(game.JumbledWord.ToList().FindIndex(letter => letter != next) + 1));
            Assert.False(game.IsAnswerComplete);
            game.MoveToNextLetter();
        }
        // For eight letters, eight moves starting from 1 end at position 8, so the last move
        // completes the answer without advancing past the word.
        Assert.True(game.IsAnswerComplete);
        Assert.Equal(game.TotalLetters, game.NextLetterPosition);

        // Once the position is pushed past the end by hand, the next move throws exactly
        // System.Exception.
        game.NextLetterPosition++;
        Assert.Throws<Exception>(() => game.MoveToNextLetter());
    }

    [Fact]
    public void StroopRoundsOfferThreeDistinctColoursWithTheAnswerInTheInkOrTheWordByType()
    {
        HashSet<StroopColor> drawn = new HashSet<StroopColor>();
        foreach (StroopGameType type in new[] { StroopGameType.Color, StroopGameType.Word, StroopGameType.Mix })
        {
            StroopGame game = new StroopGame(type);
            HashSet<StroopGameType> played = new HashSet<StroopGameType>();
            for (int i = 0; i < 200; i++)
            {
                game.Restart();
                StroopColor[] wrong = { game.WrongAnswer1, game.WrongAnswer2 };
                Assert.Equal(3, game.AnswerChoices.Distinct().Count());
                Assert.Equal(wrong.Append(game.CorrectAnswer).OrderBy(c => c), game.AnswerChoices.OrderBy(c => c));
                // In a Color round the answer is the ink colour and the word names a wrong colour.
                // In a Word round it is the reverse, so the ink and the word always differ.
                if (game.Type == StroopGameType.Color)
                {
                    Assert.Equal(game.CorrectAnswer, game.QuestionColor);
                    Assert.Contains(game.QuestionWord, wrong);
                }
                else
                {
                    // A Mix game never reports Mix as its round type; each round is played as
                    // Color or Word.
                    Assert.Equal(StroopGameType.Word, game.Type);
                    Assert.Equal(game.CorrectAnswer, game.QuestionWord);
                    Assert.Contains(game.QuestionColor, wrong);
                }
                played.Add(game.Type);
                drawn.UnionWith(game.AnswerChoices);
            }
            // Within 200 rounds, Mix must play both kinds, while the other types play only
            // themselves.
            Assert.Equal(type == StroopGameType.Mix ? new[] { StroopGameType.Color, StroopGameType.Word } : new[] { type },
                played.OrderBy(t => t));
        }
        // Across all rounds, the choices use all of the first ten StroopColor values and none
        // beyond them.
        Assert.Equal(Enum.GetValues<StroopColor>().Take(10), drawn.OrderBy(c => c));
    }

    [Fact]
    public void GameTimerCountsDownEndsEachSessionThenTheGameOnceAndStopsTicking()
    {
        GameTimer timer = new GameTimer();
        List<float> sessionEnds = new List<float>();
        int gameEnds = 0;
        int ticks = 0;
        timer.Tick += (sender, e) => ticks++;
        // The handler stores the elapsed game time, 31 minus the time left, at the moment each
        // session ends.
        timer.SessionTimeRunOut += (sender, e) => sessionEnds.Add(31f - e.GameTime);
        timer.GameTimeRunOut += (sender, e) => gameEnds++;

        timer.TickTime();
        // A new timer ticks without Start being called. One tick takes Time.deltaTime off both the
        // 31 s game clock and the 8 s session clock.
        Assert.Equal(31f - Time.deltaTime, timer.CurrentGameTime, 0.001f);
        Assert.Equal(8f - Time.deltaTime, timer.CurrentSessionTime, 0.001f);

        int frames = 1;
        // The cap of 1000 frames ends the loop even if the game never runs out.
        while (gameEnds == 0 && frames < 1000)
        {
            int ended = sessionEnds.Count;
            timer.TickTime();
            frames++;
            if (sessionEnds.Count > ended)
            {
                // On the tick that ends a session, the session clock is back at the full 8 s.
                Assert.Equal(8f, timer.CurrentSessionTime);
            }
        }
        // The game runs out after about 30.9 s of ticks.
        Assert.InRange(frames * Time.deltaTime, 30.85f, 30.95f);
        Assert.Equal(3, sessionEnds.Count);
        for (int session = 0; session < 3; session++)
        {
            // The three sessions end at about 7.9, 15.8 and 23.7 s of elapsed time, within 0.06 s;
            // a fourth would fall after the game's end.
            Assert.InRange(sessionEnds[session], 7.9f * (session + 1) - 0.06f, 7.9f * (session + 1) + 0.06f);
        }

        // After the game has ended, further ticks raise no Tick and no run-out events.
        int ticksAtEnd = ticks;
        for (int i = 0; i < 20; i++)
        {
            timer.TickTime();
        }
        Assert.Equal(ticksAtEnd, ticks);
        Assert.Equal(1, gameEnds);
        Assert.Equal(3, sessionEnds.Count);
        Assert.True(timer.IsGameTimeRunOut);

        // Started again, it counts a new game.
        timer.Start();
        timer.TickTime();
        Assert.Equal(ticksAtEnd + 1, ticks);
    }

    private static StarRule Rule(LevelType level, int stars, int minimum)
    {
        // Every rule built here is for StroopTest, the game the test above looks up.
        return new StarRule { GameType = GameType.StroopTest, LevelType = level, Stars = stars, MinimumScoreValue = minimum };
    }

    private static void AddScores(Scores scores, params int[] values)
    {
        foreach (int value in values)
        {
            // The timestamps are not compared; only the values and their order matter.
            scores.Add(new Score { Value = value, Achieved = DateTime.Now });
        }
    }

    private static LevelType[] LockedLevels(Game game)
    {
        return game.ProgressManager.Locked.Select(level => level.Type).ToArray();
    }

    private static AdManager NewAdManager(bool isActive)
    {
        // Init takes the banner unit, the interstitial unit and the active flag.
        AdManager ads = new AndroidGooglePlayAdManager();
        ads.Init("banner-unit", "interstitial-unit", isActive);
        return ads;
    }

    /// <summary>
    /// AdMob tells its listeners that no ad came, as the plug-in does when a load fails.
    /// </summary>
    private static void FailAdLoad()
    {
        // Reflection reads the private static event field and calls its delegate directly, which
        // runs each subscribed listener with the message "No fill".
        FieldInfo failed = typeof(AdMobAndroidManager).GetField("interstitialFailedToReceiveAdEvent", BindingFlags.NonPublic | BindingFlags.Static);
        ((Action<string>)failed.GetValue(null))("No fill");
    }

    private static void AssertDeals(IGameStrategy strategy, int abMax, int cMax, OperatorType[] opsAB, OperatorType[] opsBC)
    {
        List<int[]> values = new List<int[]>();
        HashSet<OperatorType> seenAB = new HashSet<OperatorType>();
        HashSet<OperatorType> seenBC = new HashSet<OperatorType>();
        for (int i = 0; i < 500; i++)
        {
            IFormula formula = strategy.CalculateRandomFormula();
            float expected;
            // A cMax of 0 marks a two-variable strategy, so the formula is cast to the
            // two-variable interface.
            if (cMax == 0)
            {
                I2VariableFormula two = (I2VariableFormula)formula;
                values.Add(new[] { two.A, two.B });
                seenAB.Add(two.OperatorAB);
                expected = Apply(two.OperatorAB, two.A, two.B);
            }
            else
            {
                I3VariableFormula three = (I3VariableFormula)formula;
                values.Add(new[] { three.A, three.B, three.C });
                seenAB.Add(three.OperatorAB);
                seenBC.Add(three.OperatorBC);
                // The A-B result is cast to int before C is applied, which matches the integer
                // division the formulas use, for example (7 / 2) + 3 = 6.
                expected = Apply(three.OperatorBC, (int)Apply(three.OperatorAB, three.A, three.B), three.C);
            }
            Assert.Equal(expected, formula.Result);
            // Only the right-or-wrong formulas carry a BadResult; for them it must differ from
            // Result by 1 to 6.
            float? bad = formula is RW.EasyFormula easy ? easy.BadResult
                : formula is RW.MediumFormula medium ? medium.BadResult
                : formula is RW.HardFormula hard ? hard.BadResult : (float?)null;
            if (bad.HasValue)
            {
                Assert.InRange(Math.Abs(bad.Value - formula.Result), 1f, 6f);
            }
        }
        // Across 500 samples, every variable must hit both 1 and its maximum. So strategies deal
        // from 1 up to the maximum, even though the setters also accept 0.
        int[] maxima = cMax == 0 ? new[] { abMax, abMax } : new[] { abMax, abMax, cMax };
        for (int v = 0; v < maxima.Length; v++)
        {
            Assert.Equal(1, values.Min(value => value[v]));
            Assert.Equal(maxima[v], values.Max(value => value[v]));
        }
        // The operators seen must be exactly the expected ones: each allowed operator appears and
        // no other does; the B-C set stays empty for two-variable formulas.
        Assert.Equal(opsAB.OrderBy(o => o), seenAB.OrderBy(o => o));
        Assert.Equal((opsBC ?? new OperatorType[0]).OrderBy(o => o), seenBC.OrderBy(o => o));
    }

    /// <summary>
    /// An independent reference for the arithmetic. The default case is C# integer division, which
    /// truncates, so 7 / 2 gives 3.
    /// </summary>
    private static float Apply(OperatorType op, int x, int y)
    {
        switch (op)
        {
            case OperatorType.Addition:
                return x + y;
            case OperatorType.Subtraction:
                return x - y;
            case OperatorType.Multiplication:
                return x * y;
            default:
                return x / y;
        }
    }

    private static void AssertGuards(I2VariableFormula formula, int max, params OperatorType[] operators)
    {
        AssertVariableRange(value => formula.A = value, max);
        AssertVariableRange(value => formula.B = value, max);
        AssertOperators(op => formula.OperatorAB = op, operators);
    }

    /// <summary>
    /// Three-variable formulas fix their operators: multiply or divide between A and B, and add or
    /// subtract before C.
    /// </summary>
    private static void AssertGuards(I3VariableFormula formula, int abMax, int cMax)
    {
        AssertVariableRange(value => formula.A = value, abMax);
        AssertVariableRange(value => formula.B = value, abMax);
        AssertVariableRange(value => formula.C = value, cMax);
        AssertOperators(op => formula.OperatorAB = op, Mul, Div);
        AssertOperators(op => formula.OperatorBC = op, Add, Sub);
    }

    /// <summary>
    /// Both bounds are inclusive: 0 and max are set without error.
    /// </summary>
    private static void AssertVariableRange(Action<int> set, int max)
    {
        set(0);
        set(max);
        Assert.Throws<InvalidFormulaVariableValueException>(() => set(-1));
        Assert.Throws<InvalidFormulaVariableValueException>(() => set(max + 1));
    }

    private static void AssertOperators(Action<OperatorType> set, params OperatorType[] allowed)
    {
        // Every OperatorType value is tried: the allowed ones are set without error and all others
        // must throw.
        foreach (OperatorType op in Enum.GetValues<OperatorType>())
        {
            if (allowed.Contains(op))
            {
                set(op);
            }
            else
            {
                Assert.Throws<InvalidFormulaOperatorTypeException>(() => set(op));
            }
        }
    }
}
