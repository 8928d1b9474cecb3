// The scenes of the game, built as Unity builds them from its scene files: each makes the
// objects that the scene's scripts read, sets their public fields as the inspector would, and
// wires every UI button to its handler with the argument the script expects.
using System;
using System.Linq;
using Model;
using Model.OutsideScene;
using Model.StroopGame;
using Model.TutorialMenu;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Pairs each scene name with its builder. It has to run before any scene is loaded by name, as
    /// Player.Start does before it loads FirstRun. The LevelToLoad strings given to the game
    /// buttons in OutsideScene, such as MainMenus and SplitScreen, must match names registered
    /// here.
    /// </summary>
    public static void RegisterAll()
    {
        Engine.RegisterScene("FirstRun", FirstRun);
        Engine.RegisterScene("OutsideScene", OutsideScene);
        Engine.RegisterScene("MainMenus", MainMenus);
        Engine.RegisterScene("Tutorial", Tutorial);
        Engine.RegisterScene("Stroop", Stroop);
        Engine.RegisterScene("SpellTest", SpellTest);
        Engine.RegisterScene("OddOneOut", OddOneOut);
        Engine.RegisterScene("RightWrong", RightWrong);
        Engine.RegisterScene("BigSmall", BigSmall);
        Engine.RegisterScene("SplitScreen", SplitScreen);
        Engine.RegisterScene("Scoring", Scoring);
        Engine.RegisterScene("ScoreKeep", ScoreKeep);
        Engine.RegisterScene("Settings", Settings);
        Engine.RegisterScene("IAP", IAP);
        Engine.RegisterScene("DeveloperOptions", DeveloperOptions);
    }

    /// <summary>
    /// Builds a root AudioSource object that also carries a ButtonClick script, so the sound and
    /// its script sit on one object with the given name. FirstRun uses it for its four effect
    /// sounds.
    /// </summary>
    private static AudioSource Sound(string name)
    {
        AudioSource source = Build.Add<AudioSource>(name);
        source.gameObject.AddComponent<ButtonClick>();
        return source;
    }

    public static void FirstRun()
    {
        // AppInit and the FirstRun script share this one object. The sounds, the music and the
        // analytics are separate root objects whose components are handed to AppInit's fields.
        AppInit init = Build.Add<AppInit>("AppInit");
        init.gameObject.AddComponent<FirstRun>();
        init.CurrentAndroidBuildType = AndroidBuildType.GooglePlay;
        init.ClickSound = Sound("clickSound");
        init.BackSound = Sound("backSound");
        init.ErrorSound = Sound("errorSound");
        init.CorrectSound = Sound("correctSound");
        // OutsideScene also uses the name backgroundmusic as the key for its GameObject.Find
        // lookup, so renaming it here breaks that lookup.
        init.BackgroundMusic = Build.Music("backgroundmusic");
        init.BackgroundMusic.gameObject.AddComponent<BackgroundMusic>();
        init.GoogleAnalytics = Build.Add<GoogleAnalyticsV3>("GoogleAnalytics");
    }

    /// <summary>
    /// Builds a tappable game tile at the root with three children named from it. StroopButton, for
    /// example, gives StroopButtonFrame and StroopButtonBar as animators and StroopButtonLock as a
    /// sprite renderer with the lock art. The tile has a collider rather than a UI Button, so a
    /// player reaches it with tap, not click.
    /// </summary>
    private static GameButton GameButton(string name, GameType gameType, ActionType actionType, string levelToLoad)
    {
        GameObject go = Build.Tappable(name);
        GameButton button = go.AddComponent<GameButton>();
        button.Name = name;
        button.GameType = gameType;
        button.ActionType = actionType;
        button.LevelToLoad = levelToLoad;
        button.Sprite = Build.Animator(name + "Frame", go.transform);
        button.Bar = Build.Animator(name + "Bar", go.transform);
        button.Lock = Build.Add<SpriteRenderer>(name + "Lock", go.transform);
        button.Lock.sprite = Build.Art("lock");
        return button;
    }

    public static void OutsideScene()
    {
        Build.MainCamera();
        OutsideScene scene = Build.Add<OutsideScene>("OutsideScene");
        // Finds the music object that FirstRun built, by its name. It is found only if that object
        // still exists when this scene is built; otherwise the field is left null.
        scene.backgroundmusic = GameObject.Find("backgroundmusic");
        scene.StroopTestButton = GameButton("StroopButton", GameType.StroopTest, ActionType.PlayStroopTest, "MainMenus");
        scene.SpellTestButton = GameButton("SpellTestButton", GameType.SpellTest, ActionType.PlaySpellTest, "MainMenus");
        scene.OddOneOutButton = GameButton("OddOneOutButton", GameType.OddOneOut, ActionType.PlayOddOneOut, "MainMenus");
        scene.RightWrongButton = GameButton("RightWrongButton", GameType.RightOrWrong, ActionType.PlayRightOrWrong, "MainMenus");
        scene.BigSmallButton = GameButton("BigSmallButton", GameType.BiggerOrSmaller, ActionType.PlayBiggerOrSmaller, "MainMenus");
        // Only the split-brain tile loads SplitScreen. The other five tiles load MainMenus and
        // differ only in their game and action types.
        scene.SplitButton = GameButton("SplitButton", GameType.LeftRight, ActionType.PlayLeftRight, "SplitScreen");
        scene.SplitBrainScoreIcon = Build.Picture("SplitBrainScoreIcon", null, "split brain score");
        scene.SplitBrainScoreText = Build.Label("SplitBrainScore");
        scene.NextEinsteinScoreIcon = Build.Picture("NextEinsteinScoreIcon", null, "next einstein score");
        scene.NextEinsteinScoreText = Build.Label("NextEinsteinScore");
        scene.SplitScreenUnlockMenu = Build.Animator("SplitScreenUnlockMenu");
        // Given no sprite name, each of these buttons shows art named after itself, as
        // SettingsButton does. UnlockButton uses the no ads art instead.
        Build.Button("SettingsButton", null, scene.SettingsButtonClicked);
        scene.UnlockButton = Build.Button("UnlockButton", null, scene.NoAdsClicked, "no ads");
        // The LeaderboardButton script lives on its own object named Leaderboard. The clickable UI
        // button is a separate object named LeaderboardButton, and its click calls
        // LeaderboardClick.
        LeaderboardButton leaderboard = Build.Add<LeaderboardButton>("Leaderboard");
        Build.Button("LeaderboardButton", null, leaderboard.LeaderboardClick);

        // The helpers that no handler names, each on a tappable object of its own.
        Build.Tappable("GeneralClickButton").AddComponent<GeneralClickButton>();
        Build.Tappable("GeneralBackButton").AddComponent<GeneralBackButton>();
        Build.Tappable("GeneralErrorButton").AddComponent<GeneralErrorButton>();
        GameObject iap = Build.Tappable("IAPButtonClickManager");
        iap.AddComponent<AudioSource>();
        // The AudioSource is added to the same object before the manager script, and the manager
        // gets only its main click clip here.
        iap.AddComponent<IAPButtonClickManager>().MainClick = new AudioClip("main click");
        Build.Tappable("GenericButton").AddComponent<GenericButton>();
        GameObject switcher = Build.Tappable("ButtonSwitch");
        switcher.AddComponent<Renderer>();
        // The three switch materials are given in order, on an object that already carries a
        // Renderer.
        switcher.AddComponent<ButtonSwitch>().ImageSeq = new[] { new Material("switch 1"), new Material("switch 2"), new Material("switch 3") };
        Build.Tappable("GUIAspectRatio").AddComponent<GUIAspectRatio>();
    }

    /// <summary>
    /// Builds three level panels, each holding its level button, bar animator and next-action
    /// animator. It then adds the level art for the five single games, the menu sounds and the
    /// navigation buttons.
    /// </summary>
    public static void MainMenus()
    {
        MainMenus menu = Build.Add<MainMenus>("MainMenus");
        menu.PanelLevel1 = Build.Add<VerticalLayoutGroup>("PanelLevel1");
        menu.PanelLevel2 = Build.Add<VerticalLayoutGroup>("PanelLevel2");
        menu.PanelLevel3 = Build.Add<VerticalLayoutGroup>("PanelLevel3");
        // Level numbers start at 1, so clicking Level2 calls LoadAndPlayLevel(2). Each button is a
        // child of its own panel.
        menu.ButtonLevel1 = Build.Button("Level1", menu.PanelLevel1, () => menu.LoadAndPlayLevel(1));
        menu.ButtonLevel2 = Build.Button("Level2", menu.PanelLevel2, () => menu.LoadAndPlayLevel(2));
        menu.ButtonLevel3 = Build.Button("Level3", menu.PanelLevel3, () => menu.LoadAndPlayLevel(3));
        menu.AnimationLevel1Bar = Build.Animator("Level1Bar", menu.PanelLevel1);
        menu.AnimationLevel2Bar = Build.Animator("Level2Bar", menu.PanelLevel2);
        menu.AnimationLevel3Bar = Build.Animator("Level3Bar", menu.PanelLevel3);
        menu.AnimatorNextActionLevel1 = Build.Animator("Level1Next", menu.PanelLevel1);
        menu.AnimatorNextActionLevel2 = Build.Animator("Level2Next", menu.PanelLevel2);
        menu.AnimatorNextActionLevel3 = Build.Animator("Level3Next", menu.PanelLevel3);
        menu.LockedLevelImage = Build.Art("level locked");
        // For each game, the off and on art arrays are stored by reflection in fields named after
        // the game. Stroop, for example, fills LevelOffImagesStroop with Stroop level 1 off to
        // Stroop level 3 off, and LevelOnImagesStroop likewise. GetField(string) finds only public
        // fields and returns null when no field matches, so SetValue then throws a
        // NullReferenceException.
        foreach (string game in new[] { "Stroop", "SpellTest", "OddOneOut", "RightWrong", "BigSmall" })
        {
            Sprite[] off = Build.Arts(game + " level 1 off", game + " level 2 off", game + " level 3 off");
            Sprite[] on = Build.Arts(game + " level 1 on", game + " level 2 on", game + " level 3 on");
            typeof(MainMenus).GetField("LevelOffImages" + game).SetValue(menu, off);
            typeof(MainMenus).GetField("LevelOnImages" + game).SetValue(menu, on);
        }
        menu.audioSource = Build.Add<AudioSource>("LevelMenuSound");
        menu.MainClick = new AudioClip("main click");
        menu.NotAvailableClick = new AudioClip("not available click");
        // The clip array holds the same two clips as the fields: main click at index 0 and not
        // available click at index 1.
        menu.audioClip = new[] { menu.MainClick, menu.NotAvailableClick };
        menu.NextGameButton = Build.Button("NextGameButton", null, menu.ForwardButtonPressed);
        // The animator is a child of the next-game button's object, so it moves with that button's
        // transform.
        menu.AnimatorNextGameButton = Build.Animator("NextGameAnimator", menu.NextGameButton);
        Build.Button("HelpButton", null, menu.HelpButtonPressed);
        Build.Button("ScoresButton", null, menu.ScoresButtonPressed);
        menu.PurchaseButton = Build.Button("NoAdsButton", null, menu.NoAdsButtonPressed, "no ads");
        LeaderboardButton leaderboard = Build.Add<LeaderboardButton>("Leaderboard");
        menu.LeaderboardButton = Build.Button("LeaderboardButton", null, leaderboard.LeaderboardClick);
        // Each scene names its back button BackButton. Among buttons of that name, Player.Click
        // picks the first one active in the hierarchy before falling back to a lookup by name.
        Build.Button("BackButton", null, menu.BackButtonPressed);
    }

    /// <summary>
    /// Builds the given number of slides under one object, each with art named like Stroop tutorial
    /// 2 of 4. The count must be at least 2, because Page2 reads slides[1]. Page3 and Page4 are
    /// null when there are fewer pages, so a two-page game sets only Page1 and Page2.
    /// </summary>
    private static TutorialPages TutorialPages(string game, int pages)
    {
        TutorialPages tutorial = Build.Add<TutorialPages>(game + "Tutorial");
        TutorialPage[] slides = new TutorialPage[pages];
        for (int i = 0; i < pages; i++)
        {
            slides[i] = Build.Add<TutorialPage>(game + "Slide" + (i + 1), tutorial);
            slides[i].gameObject.AddComponent<Image>().sprite = Build.Art(game + " tutorial " + (i + 1) + " of " + pages);
            // Only slide 1 starts active, so SpellTest with 2 pages leaves SpellTestSlide1 shown
            // and SpellTestSlide2 hidden.
            slides[i].gameObject.SetActive(i == 0);
        }
        tutorial.Page1 = slides[0];
        tutorial.Page2 = slides[1];
        tutorial.Page3 = pages > 2 ? slides[2] : null;
        tutorial.Page4 = pages > 3 ? slides[3] : null;
        return tutorial;
    }

    public static void Tutorial()
    {
        Build.MainCamera();
        Tutorial tutorial = Build.Add<Tutorial>("Tutorial");
        // Stroop alone has four pages and the other four games have two each. All five page sets
        // exist side by side in this one scene.
        tutorial.StroopTestPages = TutorialPages("Stroop", 4);
        tutorial.SpellTestPages = TutorialPages("SpellTest", 2);
        tutorial.OddOneOutPages = TutorialPages("OddOneOut", 2);
        tutorial.RightWrongPages = TutorialPages("RightWrong", 2);
        tutorial.BigSmallPages = TutorialPages("BigSmall", 2);
        // ForwardButton is a plain tappable object with a collider, not a UI Button, so a player
        // reaches it with tap ForwardButton rather than with click.
        tutorial.ForwardButton = Build.Tappable("ForwardButton");
    }

    /// <summary>
    /// The labels every timed game shows.
    /// </summary>
    private static void GameLabels(out Text score, out Text totalTime, out Text sessionTime)
    {
        // Score starts at 0 and both time labels start empty. Every timed game uses these same
        // three names.
        score = Build.Label("Score", null, "0");
        totalTime = Build.Label("TotalTime");
        sessionTime = Build.Label("SessionTime");
    }

    private static Sprite[] StroopDots()
    {
        // Makes fresh art for each StroopColor name, in the order Enum.GetNames returns them,
        // which is by the enum's underlying values. Each call makes a new array, so the Stroop
        // game and each split-brain side hold their own.
        return Enum.GetNames(typeof(StroopColor)).Select(Build.Art).ToArray();
    }

    public static void Stroop()
    {
        Stroop game = Build.Add<Stroop>("Stroop");
        // The game's looping music object is a child of the game object and is named after the
        // game.
        game.audio = Build.Music("StroopMusic", game);
        game.Dots = StroopDots();
        game.GameTypeColor = Build.Art("pick the ink colour");
        game.GameTypeWord = Build.Art("pick the word");
        game.ImageGameType = Build.Picture("GameType");
        game.LabelQuestion = Build.Label("Question");
        // The three choice buttons pass 1, 2 and 3 to AnswerChoiceSelected, and they show art
        // named Choice1 to Choice3.
        game.ButtonAnswerChoice1 = Build.Button("Choice1", null, () => game.AnswerChoiceSelected(1));
        game.ButtonAnswerChoice2 = Build.Button("Choice2", null, () => game.AnswerChoiceSelected(2));
        game.ButtonAnswerChoice3 = Build.Button("Choice3", null, () => game.AnswerChoiceSelected(3));
        // The label fields can be passed with out only because they are fields; a property could
        // not be passed this way.
        GameLabels(out game.LabelScore, out game.LabelTotalTime, out game.LabelSessionTime);
        Build.Button("BackButton", null, game.BackButtonPressed);
    }

    public static void SpellTest()
    {
        SpellTest game = Build.Add<SpellTest>("SpellTest");
        game.audio = Build.Music("SpellTestMusic", game);
        game.LabelWord = Build.Label("Word");
        // The blanks and answers are numbered 1 to 8, as Blank1 to Blank8 and Answer1 to Answer8.
        game.BlankLetters = Build.Pictures("Blank", 8);
        game.AnswerLetters = Build.Labels("Answer", 8);
        game.JumbledLetters = new Text[8];
        for (int i = 1; i <= 8; i++)
        {
            // The copy is needed because a lambda captures the variable, not its value. Capturing
            // i would make every letter button pass 9, the value i holds after the loop, instead
            // of its own position.
            int position = i;
            Button letter = Build.Button("Letter" + i, null, () => game.AnswerChoicePressed(position), "letter");
            // Each jumbled letter label is a child of its button. Its array slot is one less than
            // the number in its name, so Jumbled1 fills slot 0.
            game.JumbledLetters[i - 1] = Build.Label("Jumbled" + i, letter);
        }
        GameLabels(out game.LabelScore, out game.LabelTotalTime, out game.LabelSessionTime);
        Build.Button("BackButton", null, game.BackButtonPressed);
    }

    /// <summary>
    /// Builds nine picture buttons numbered from 0, unlike the letters: prefix Left gives
    /// LeftPicture0 to LeftPicture8. Each button shows art under its own name and carries an
    /// Outline, and its click passes the index, copied for the same reason as in SpellTest.
    /// </summary>
    private static Button[] PictureButtons(string prefix, Component parent, Action<int> onClick)
    {
        Button[] buttons = new Button[9];
        for (int i = 0; i < 9; i++)
        {
            int index = i;
            buttons[i] = Build.Button(prefix + "Picture" + i, parent, () => onClick(index));
            buttons[i].gameObject.AddComponent<Outline>();
        }
        return buttons;
    }

    public static void OddOneOut()
    {
        OddOneOut game = Build.Add<OddOneOut>("OddOneOut");
        game.audio = Build.Music("OddOneOutMusic", game);
        // The empty prefix names these buttons Picture0 to Picture8.
        game.PictureButtons = PictureButtons("", null, game.AnswerChoiceSelected);
        GameLabels(out game.LabelScore, out game.LabelTotalTime, out game.LabelSessionTime);
        game.ButtonBack = Build.Button("BackButton", null, game.BackButtonPressed);
    }

    public static void RightWrong()
    {
        RightWrong game = Build.Add<RightWrong>("RightWrong");
        game.audio = Build.Music("RightWrongMusic", game);
        game.LabelFormula = Build.Label("Formula");
        game.ButtonCorrect = Build.Button("RightButton", null, game.RightButtonPressed);
        game.ButtonWrong = Build.Button("WrongButton", null, game.WrongButtonPressed);
        GameLabels(out game.LabelScore, out game.LabelTotalTime, out game.LabelSessionTime);
        game.ButtonBack = Build.Button("BackButton", null, game.BackButtonPressed);
    }

    public static void BigSmall()
    {
        BigSmall game = Build.Add<BigSmall>("BigSmall");
        game.audio = Build.Music("BigSmallMusic", game);
        game.LabelProblem = Build.Label("Problem");
        // The field receives the label, which is a child of the button, not the button itself. The
        // button is reached by its name, TopFormulaButton, and its click calls TopFormulaClicked.
        game.ButtonFormulaTop = Build.Label("TopFormula", Build.Button("TopFormulaButton", null, game.TopFormulaClicked, "formula"));
        game.ButtonFormulaBottom = Build.Label("BottomFormula", Build.Button("BottomFormulaButton", null, game.BottomFormulaClicked, "formula"));
        GameLabels(out game.LabelScore, out game.LabelTotalTime, out game.LabelSessionTime);
        game.BackButton = Build.Button("BackButton", null, game.BackButtonPressed);
    }

    /// <summary>
    /// One side of the split-brain game: its panel and its five screen views, named with the
    /// side's prefix.
    /// </summary>
    private static SplitBrainPanels SplitPanel(string side, SplitBrain parent)
    {
        SplitBrainPanels panel = Build.Add<SplitBrainPanels>(side + "Panel");
        panel.gameObject.AddComponent<Image>().enabled = false;
        panel.Parent = parent;
        panel.LabelSessionTime = Build.Label(side + "SessionTime", panel);
        // The correct and wrong colours are green and red at half opacity.
        panel.CorrectPanelColor = new Color(0, 1, 0, 0.5f);
        panel.WrongPanelColor = new Color(1, 0, 0, 0.5f);
        // The panel shares the parent's score label, so SplitScreen must set LabelScore before it
        // builds the panels; otherwise both sides would get null.
        panel.LabelScore = parent.LabelScore;

        // Each of the five views is a child of the panel, and its controls are children of the
        // view. Every click still goes to a panel method, not to the view.
        BigSmallScreenView bigSmall = Build.Add<BigSmallScreenView>(side + "BigSmall", panel);
        bigSmall.LabelProblem = Build.Label(side + "Problem", bigSmall);
        bigSmall.ButtonFormulaTop = Build.Label(side + "TopFormula", Build.Button(side + "TopFormulaButton", bigSmall, panel.BigSmallTopFormulaClicked, "formula"));
        bigSmall.ButtonFormulaBottom = Build.Label(side + "BottomFormula", Build.Button(side + "BottomFormulaButton", bigSmall, panel.BigSmallBottomFormulaClicked, "formula"));
        panel.BigSmallPanel = bigSmall;

        OddOneOutScreenView oddOneOut = Build.Add<OddOneOutScreenView>(side + "OddOneOut", panel);
        // The side name is the prefix, so the right panel's pictures are RightPicture0 to
        // RightPicture8.
        oddOneOut.PictureButtons = PictureButtons(side, oddOneOut, panel.OddOneOutAnswerChoiceSelected);
        panel.OddOneOutPanel = oddOneOut;

        RightWrongScreenView rightWrong = Build.Add<RightWrongScreenView>(side + "RightWrong", panel);
        rightWrong.LabelFormula = Build.Label(side + "Formula", rightWrong);
        rightWrong.ButtonCorrect = Build.Button(side + "RightButton", rightWrong, panel.RightWrongRightButtonPressed);
        rightWrong.ButtonWrong = Build.Button(side + "WrongButton", rightWrong, panel.RightWrongWrongButtonPressed);
        panel.RightWrongPanel = rightWrong;

        SpellTestScreenView spellTest = Build.Add<SpellTestScreenView>(side + "SpellTest", panel);
        spellTest.LabelWord = Build.Label(side + "Word", spellTest);
        spellTest.BlankLetters = Build.Pictures(side + "Blank", 8, spellTest);
        spellTest.AnswerLetters = Build.Labels(side + "Answer", 8, spellTest);
        spellTest.JumbledLetters = new Text[8];
        for (int i = 1; i <= 8; i++)
        {
            int position = i;
            // The position is copied on each pass for the same reason as in SpellTest, and it goes
            // to the panel's SpellTestAnswerChoicePressed.
            Button letter = Build.Button(side + "Letter" + i, spellTest, () => panel.SpellTestAnswerChoicePressed(position), "letter");
            spellTest.JumbledLetters[i - 1] = Build.Label(side + "Jumbled" + i, letter);
        }
        panel.SpellTestPanel = spellTest;

        StroopScreenView stroop = Build.Add<StroopScreenView>(side + "Stroop", panel);
        stroop.Dots = StroopDots();
        stroop.GameTypeColor = Build.Art("pick the ink colour");
        stroop.GameTypeWord = Build.Art("pick the word");
        stroop.ImageGameType = Build.Picture(side + "GameType", stroop);
        stroop.LabelQuestion = Build.Label(side + "Question", stroop);
        stroop.ButtonAnswerChoice1 = Build.Button(side + "Choice1", stroop, () => panel.StroopAnswerChoiceSelected(1));
        stroop.ButtonAnswerChoice2 = Build.Button(side + "Choice2", stroop, () => panel.StroopAnswerChoiceSelected(2));
        stroop.ButtonAnswerChoice3 = Build.Button(side + "Choice3", stroop, () => panel.StroopAnswerChoiceSelected(3));
        panel.StroopPanel = stroop;
        return panel;
    }

    public static void SplitScreen()
    {
        SplitBrain game = Build.Add<SplitBrain>("SplitBrain");
        game.audio = Build.Music("SplitBrainMusic", game);
        game.LabelScore = Build.Label("Score", null, "0");
        // The six lives are Life1 to Life6, each starting with the blank art. FilledDot and
        // OpenDot hold the life art and the life lost art.
        game.Dots = Build.Pictures("Life", 6);
        game.FilledDot = Build.Art("life");
        game.OpenDot = Build.Art("life lost");
        game.LeftSidePanel = SplitPanel("Left", game);
        game.RightSidePanel = SplitPanel("Right", game);
        game.ButtonBack = Build.Button("BackButton", null, game.BackButtonPressed);
    }

    /// <summary>
    /// Builds the prodigy achievement popup and the score labels. It then adds a bar of five action
    /// buttons and a share bar with two network buttons and a close button, and each bar's buttons
    /// are children of its picture.
    /// </summary>
    public static void Scoring()
    {
        Scoring scoring = Build.Add<Scoring>("Scoring");
        scoring.ProdigyAchievementAnimator = Build.Animator("ProdigyAchievement");
        scoring.ImageProdigyPoints = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            // Each image is named and drawn by its count, so index 0 gives ProdigyPoints1 with the
            // 1 prodigy points art. All three start inactive.
            scoring.ImageProdigyPoints[i] = Build.Picture("ProdigyPoints" + (i + 1), scoring.ProdigyAchievementAnimator, (i + 1) + " prodigy points");
            scoring.ImageProdigyPoints[i].gameObject.SetActive(false);
        }
        // The close button sits under the achievement animator's object rather than at the root.
        Build.Button("CloseProdigyButton", scoring.ProdigyAchievementAnimator, scoring.CloseProdigyAchievement);
        scoring.LabelGameTitle = Build.Label("GameTitle");
        scoring.LabelTotalScore = Build.Label("TotalScore");
        scoring.LabelBestScore = Build.Label("BestScore");
        scoring.ButtonsBarPanel = Build.Picture("ButtonsBar");
        scoring.BackButton = Build.Button("BackButton", scoring.ButtonsBarPanel, scoring.BackButtonPressedClicked);
        scoring.RetryButton = Build.Button("RetryButton", scoring.ButtonsBarPanel, scoring.RetryButtonClicked);
        scoring.ShareButton = Build.Button("ShareButton", scoring.ButtonsBarPanel, scoring.ShareButtonClicked);
        scoring.RateButton = Build.Button("RateButton", scoring.ButtonsBarPanel, scoring.RateButtonClicked);
        scoring.LeaderBoardButton = Build.Button("LeaderboardButton", scoring.ButtonsBarPanel, scoring.LeaderboardButtonClicked);
        scoring.ShareBarPanel = Build.Picture("ShareBar");
        scoring.TwitterButton = Build.Button("TwitterButton", scoring.ShareBarPanel, scoring.TwitterButtonClicked);
        scoring.FacebookButton = Build.Button("FacebookButton", scoring.ShareBarPanel, scoring.FacebookButtonClicked);
        Build.Button("CloseShareButton", scoring.ShareBarPanel, scoring.CloseSocialMediaButtons);
    }

    /// <summary>
    /// Builds the score view with three circle sprites per game, five title images, and three
    /// circles that each hold three score labels.
    /// </summary>
    public static void ScoreKeep()
    {
        ScoreSceneView view = Build.Add<ScoreSceneView>("ScoreKeep");
        view.StroopCircles = Build.Arts("Stroop level 1", "Stroop level 2", "Stroop level 3");
        view.SpellTestCircles = Build.Arts("SpellTest level 1", "SpellTest level 2", "SpellTest level 3");
        view.OdeOneOutCircles = Build.Arts("OddOneOut level 1", "OddOneOut level 2", "OddOneOut level 3");
        view.RightOrWrongCircles = Build.Arts("RightWrong level 1", "RightWrong level 2", "RightWrong level 3");
        view.BiggerOrSmallerCircles = Build.Arts("BigSmall level 1", "BigSmall level 2", "BigSmall level 3");
        view.StroopTitleImage = Build.Art("STROOP TEST");
        view.SpellTestTitleImage = Build.Art("SPELL TEST");
        view.OdeOneOutTitleImage = Build.Art("ODD ONE OUT");
        view.RightOrWrongTitleImage = Build.Art("RIGHT OR WRONG");
        view.BiggerOrSmallerTitleImage = Build.Art("BIGGER OR SMALLER");
        view.GameImage = Build.Picture("GameTitle");
        view.Circle1 = Build.Picture("Circle1");
        // Each circle holds three labels numbered from 1, so Circle1 holds Level1Score1,
        // Level1Score2 and Level1Score3.
        view.Level1Scores = Build.Labels("Level1Score", 3, view.Circle1);
        view.Circle2 = Build.Picture("Circle2");
        view.Level2Scores = Build.Labels("Level2Score", 3, view.Circle2);
        view.Circle3 = Build.Picture("Circle3");
        view.Level3Scores = Build.Labels("Level3Score", 3, view.Circle3);
        Build.Button("BackButton", null, view.BackButtonPressed);
    }

    public static void Settings()
    {
        SettingsScreenView view = Build.Add<SettingsScreenView>("Settings");
        // Music on and music off each have a selected image and an unselected image, four in all.
        view.ImageMusicOnSelected = Build.Art("music on (selected)");
        view.ImageMusicOnUnselected = Build.Art("music on");
        view.ImageMusicOffSelected = Build.Art("music off (selected)");
        view.ImageMusicOffUnselected = Build.Art("music off");
        view.MusicOnButton = Build.Button("MusicOnButton", null, view.MusicOnClicked);
        view.MusicOffButton = Build.Button("MusicOffButton", null, view.MusicOffClicked);
        Build.Button("MoreInfoButton", null, view.MoreInfoLinkClicked);
        // The version label is a child of VersionButton, whose click calls VersionNumberClicked.
        // Its text is VERSION followed by the ProductionVersion of a new GooglePlaySettings, read
        // once when the scene is built.
        view.LabelVersion = Build.Label("Version", Build.Button("VersionButton", null, view.VersionNumberClicked), "VERSION " + new GooglePlaySettings().ProductionVersion);
        Build.Button("BackButton", null, view.BackButtonPressed);
    }

    /// <summary>
    /// Builds the purchase view and its popup in the same scene, then hands the popup to the view.
    /// The popup's message and icon are its children, and its close button calls Hide.
    /// </summary>
    public static void IAP()
    {
        IAPView view = Build.Add<IAPView>("IAP");
        view.ButtonPurchase = Build.Button("RemoveAdsButton", null, view.RemoveAdsClicked);
        view.ButtonRestore = Build.Button("RestoreButton", null, view.RestorePurchaseClicked);
        Build.Button("BackButton", null, view.BackButtonPressed);
        PopupView popup = Build.Add<PopupView>("Popup");
        popup.Message = Build.Label("PopupMessage", popup);
        popup.MessageIcon = Build.Picture("PopupIcon", popup);
        popup.ImageWarning = Build.Art("warning");
        popup.ImageLoading = Build.Art("loading");
        popup.ImageCheck = Build.Art("check");
        Build.Button("PopupCloseButton", popup, popup.Hide);
        view.PopupView = popup;
    }

    /// <summary>
    /// Builds only two buttons, each showing art named after itself, which call the view's Purchase
    /// and Reset.
    /// </summary>
    public static void DeveloperOptions()
    {
        DeveloperScreenView view = Build.Add<DeveloperScreenView>("DeveloperOptions");
        Build.Button("PurchaseButton", null, view.Purchase);
        Build.Button("ResetButton", null, view.Reset);
    }
}
