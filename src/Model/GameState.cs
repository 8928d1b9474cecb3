/*
 * Holds the app-wide game state: the catalogue of games and levels, the game, level and score
 * currently in play, flags saved in PlayerPrefs, audio sources, analytics calls and ad setup.
 * LoadDefault builds everything in a fixed order: store settings, an optional wipe of saved prefs,
 * the games and their levels, the progress and achievement managers, then a forced score load and
 * a star refresh. During play, callers pick a game and level, fill CurrentScore, and then attach
 * it to a level and refresh stars. Flags saved in PlayerPrefs are read once on first access and
 * cached in nullable fields; each is written back only when its value changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;

using UnityEngine;

namespace Model
{
    public class GameState
    {
        #region Constants

        public const float MAX_GAME_TIME_IN_SECONDS = 31f;

        public const float MAX_SESSION_TIME_IN_SECONDS = 8f;

        public const float PAUSE_DELAY_IN_SECONDS = 0.5f;

        public const float GAME_ENDING_BUFFER_IN_SECONDS = 0.1f;

        public const int POINTS_FOR_WRONG_ANSWER = -5;

        public const int POINTS_FOR_RIGHT_ANSWER = 5;

        #endregion
		
		#region Attributes

        /// <summary>
        /// Null means PlayerPrefs has not been read yet; the IsFirstTime getter fills it on first
        /// access.
        /// </summary>
        private bool? _IsFirstTime;

        /// <summary>
        /// Cached copy of the saved first-run time, kept as a file-time number in string form; null
        /// until first read.
        /// </summary>
        private string _FirstRunDateTime;

        private bool? _IsMusicPreference;

        private StarRules _StarRules;

        /// <summary>
        /// This backing field is never read; the public CurrentLevelPreviousStars is an
        /// auto-property with its own storage.
        /// </summary>
        private int? _CurrentLevelPreviousStars;

        /// <summary>
        /// Built lazily by All3LevelGameTypes and All3LevelTypes so each list is created once per
        /// GameState.
        /// </summary>
        private List<GameType> _All3LevelGameTypes;
        private List<LevelType> _All3LevelTypes;

        /// <summary>
        /// Null until the IsPurchased getter first reads PlayerPrefs; later reads use this cached
        /// value.
        /// </summary>
        private bool? _IsPurchased;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an empty state; LoadDefault is what fills in settings, games and managers.
        /// </summary>
        public GameState()
        { }

        #endregion		

        #region Manager Properties

        public SpellTestWords WordList { get; set; }

        public GoogleAnalyticsV3 GoogleAnalytics { get; set; }

        public AbstractFacebookManager FacebookManager { get; set; }

        public AbstractTwitterManager TwitterManager { get; set; }

        public GameProgressManager ProgessManager { get; set; }

        public LeaderboardManager LeaderboardManager { get; set; }

        public AchievementManager AchievementManager { get; set; }

        #endregion

        #region Leaderboard

        /// <summary>
        /// Returns null in three cases: the build can't use external leaderboards, the settings
        /// have no leaderboard list, or no entry matches the type. Only the last two are logged. If
        /// several entries share a type, the first one wins.
        /// </summary>
        public Leaderboard FindLeaderboardSettings(LeaderboardType leaderboardType)
        {
            if (Capabilities.IsExternalLeaderBoardCapable)
            {
                if (Capabilities.Leaderboards == null)
                {
                    Debug.Log("Leaderboard Settings Not Found: " + leaderboardType);

                    return null;
                }

                var leaderBoard = Capabilities.Leaderboards.Where(x => x.Type == leaderboardType).FirstOrDefault();

                if (leaderBoard == null)
                {
                    Debug.Log("Leaderboard Settings Not Found: " + leaderboardType);

                    return null;
                }
                else
                {
                    return leaderBoard;
                }
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Achievement


        /// <summary>
        /// This is gated by the same leaderboard flag as FindLeaderboardSettings, so achievements
        /// resolve only on builds with external leaderboards. A missing match is logged and null is
        /// still returned.
        /// </summary>
        public Achievement FindAchievementSettings(AchievementType achievementType)
        {
            if (!Capabilities.IsExternalLeaderBoardCapable)
            {
                return null;
            }

            if (Capabilities.Achievements == null)
            {
                return null;
            }

            var achievement = Capabilities.Achievements.Where(x => x.Type == achievementType).FirstOrDefault();

            if (achievement == null)
            {
                Debug.Log("Achievement Settings Not Found: " + achievementType);
            }

            return achievement;            
        }
        #endregion

        #region IsFirstTime

        /// <summary>
        /// Delegates to the current game, so it throws NullReferenceException when no game is
        /// selected.
        /// </summary>
        public bool IsCurrentGameFirstTime
        {
            get { return CurrentGame.IsFirstTimeToPlay; }
        }

        /// <summary>
        /// The first read caches the saved flag. If the key is missing, the setter writes true, so
        /// the key exists from then on. A stored 1 reads as true; any other stored int reads as
        /// false.
        /// </summary>
        public bool IsFirstTime
        {
            get
            {
                if (_IsFirstTime == null)
                {
                    // Check Player Prefs for IsFirstTime setting

                    // Get Preferences Key
                    string prefKey = "FirstTime";

                    // Check Key Exists in Storage
                    if (!PlayerPrefs.HasKey(prefKey))
                    {
                        // Doesn't Exist, Must be the first time!

                        IsFirstTime = true;
                    }
                    else
                    {
                        // Exists, Get it as an Integer, convert to a bool from 1 == true, 0 == false
                        IsFirstTime = (PlayerPrefs.GetInt(prefKey) == 1);
                    }
                }

                return (bool)_IsFirstTime;
            }
            set
            {
                // The key must match the one used in the getter; both branches below store true as
                // 1 and false as 0 through Convert.ToInt32.
                string prefKey = "FirstTime";

                if (_IsFirstTime == null)
                {
                    // Set it for the first time
                    _IsFirstTime = value;
                    PlayerPrefs.SetInt(prefKey, Convert.ToInt32(value));
                }
                else
                {
                    // Skips the PlayerPrefs write when the value hasn't changed; the first
                    // assignment above always writes.
                    if (((bool)_IsFirstTime) != value)
                    {
                        // Looks like it changed
                        _IsFirstTime = value;
                        PlayerPrefs.SetInt(prefKey, Convert.ToInt32(value));
                    }
                }
            }
        }
        #endregion

        #region First Run Date and Time

        /// <summary>
        /// The first read stamps the current UTC time as a FileTimeUtc tick count, in string form,
        /// if none is stored. That value is saved, so later sessions read the same stamp back.
        /// </summary>
        public string FirstRunDateTime
        {
            get
            {
                if (_FirstRunDateTime == null)
                {
                    // Check Player Prefs for FirstRunDateTime setting

                    // Get Preferences Key
                    string prefKey = "FirstRunDateTime";

                    // Check Key Exists in Storage
                    if (!PlayerPrefs.HasKey(prefKey))
                    {
                        // Doesn't Exist, Must be the first time!

                        FirstRunDateTime = DateTime.UtcNow.ToFileTimeUtc().ToString();
                    }
                    else
                    {
                        // Exists, Get it as a String
                        FirstRunDateTime = PlayerPrefs.GetString(prefKey);
                    }
                }

                return (string)_FirstRunDateTime;
            }
            set
            {
                string prefKey = "FirstRunDateTime";

                if (_FirstRunDateTime == null)
                {
                    // Set it for the first time
                    _FirstRunDateTime = value;
                    PlayerPrefs.SetString(prefKey, value);
                }
                else
                {
                    if (((string)_FirstRunDateTime) != value)
                    {
                        // Looks like it changed
                        _FirstRunDateTime = value;
                        PlayerPrefs.SetString(prefKey, value);
                    }
                }
            }
        }

        /// <summary>
        /// Parses the saved tick string back into a UTC DateTime. TimeSpan.Days drops partial days,
        /// so a gap of 36 hours gives 1 and a gap of 23 hours gives 0.
        /// </summary>
        public int DaysSinceFirstRun
        {
            get
            {
                DateTime firstRunDateTime = DateTime.FromFileTimeUtc(long.Parse(FirstRunDateTime));
                DateTime todayDateTimeUtc = DateTime.UtcNow;

                return (todayDateTimeUtc - firstRunDateTime).Days;
            }
        }

        #endregion

        #region IsMusicPreference

        /// <summary>
        /// Follows the same cached pattern as IsFirstTime. Music defaults to on (true) when no
        /// preference has been saved yet.
        /// </summary>
        public bool IsMusicPreference
        {
            get
            {
                if (_IsMusicPreference == null)
                {
                    // Check Player Prefs for IsMusicPreference setting

                    // Get Preferences Key
                    string prefKey = "IsMusicPreference";

                    // Check Key Exists in Storage
                    if (!PlayerPrefs.HasKey(prefKey))
                    {
                        // Doesn't Exist, Must be the first time!

                        IsMusicPreference = true;
                    }
                    else
                    {
                        // Exists, Get it as an Integer, convert to a bool from 1 == true, 0 == false
                        IsMusicPreference = (PlayerPrefs.GetInt(prefKey) == 1);
                    }
                }

                return (bool)_IsMusicPreference;
            }
            set
            {
                string prefKey = "IsMusicPreference";

                if (_IsMusicPreference == null)
                {
                    // Set it for the first time
                    _IsMusicPreference = value;
                    PlayerPrefs.SetInt(prefKey, Convert.ToInt32(value));
                }
                else
                {
                    if (((bool)_IsMusicPreference) != value)
                    {
                        // Looks like it changed
                        _IsMusicPreference = value;
                        PlayerPrefs.SetInt(prefKey, Convert.ToInt32(value));
                    }
                }
            }
        }

        #endregion

        #region Capabilities

        /// <summary>
        /// Store-specific settings that LoadDefault assigns before anything else; most ad,
        /// leaderboard and purchase checks read from it.
        /// </summary>
        public Settings Capabilities { get; set; }
		
		#endregion
		
		#region Sounds
		
		public AudioSource BackgroundMusic { get; set; }
		
		public AudioSource ClickSound { get; set; }
		
		public AudioSource BackSound { get; set; }
		
		public AudioSource ErrorSound { get; set; }
		
		public AudioSource CorrectSound { get; set; }
		
		#endregion
		
		#region Sensory Tests

        /// <summary>
        /// Set only in LoadDefault; it holds five three-level games plus the split-screen game.
        /// </summary>
        public Games Games { get; private set; }
			
			#region Single Games Related Methods & Properties


			/// <summary>
			/// Loaded once from the resource path below on first access, then cached; every star
			/// refresh passes this same instance to Level.RefreshStars.
			/// </summary>
			public StarRules StarRules
			{
				get
				{
					if (_StarRules == null)
					{
                        _StarRules = StarRules.Load("StarRules/StarRulesAndroid");
					}
					return _StarRules;
				}
			}

            public Games All3LevelGames
            {
                get
                {
                    return Games.All3LevelGames;
                }
            }

            /// <summary>
            /// Counts the entries returned by All3LevelGames.
            /// </summary>
            public int All3LevelGamesTotal
            {
                get
                {
                    return All3LevelGames.Count;
                }
            }

            /// <summary>
            /// Private setter: it changes only through SetCurrentGame, ClearCurrentGame or
            /// LoadDefault.
            /// </summary>
            public Game CurrentGame { get; private set; }

            public bool IsCurrentGame
            {
                get
                {
                    return (CurrentGame != null);
                }
            }

            public bool IsCurrentLevel
            {
                get
                {
                    return (CurrentLevel != null);
                }
            }

            public bool IsCurrentScore
            {
                get
                {
                    return (CurrentScore != null);
                }
            }

			/// <summary>
			/// Public setter, so callers can assign it directly. Unlike SetCurrentLevel, a direct
			/// assignment does not reset CurrentScore.
			/// </summary>
			public Level CurrentLevel { get; set; }

			/// <summary>
			/// Throws GameNotFoundException for an unknown type. It leaves CurrentLevel and
			/// CurrentScore as they are, so a level from another game may still be selected.
			/// </summary>
			public void SetCurrentGame(GameType gameType)
			{
                var game = Games.Find(gameType);

                if (game == null)
                {
                    throw new GameNotFoundException("GameType: " + gameType);
                }

                CurrentGame = game;

                Debug.Log("Current Game -> Set -> " + gameType);
			}

			/// <summary>
			/// Needs a current game, because the level is looked up inside it. On success it also
			/// swaps in a fresh empty Score, so score from the previous level is not carried over.
			/// </summary>
			public void SetCurrentLevel(LevelType levelType)
			{
				if (!IsCurrentGame)
				{
					throw new CurrentGameNotSetException();
				}

				// Get Level and Set It
				var level = CurrentGame.FindLevel(levelType);

				if (level == null)
				{
					throw new LevelNotFoundException("LevelType: " + levelType);
				}

				CurrentLevel = level;

                ClearCurrentScore();

                Debug.Log("Current Level -> Set -> " + levelType);
			}

            public Score CurrentScore { get; set; }

            /// <summary>
            /// Nullable so "no earlier stars recorded" can be told apart from 0 stars.
            /// </summary>
            public int? CurrentLevelPreviousStars
            {
                get;
                set;
            }

            /// <summary>
            /// Replaces the score with a new empty Score rather than null, so IsCurrentScore stays
            /// true even after a clear.
            /// </summary>
            public void ClearCurrentScore()
            {
                CurrentScore = new Score();

                Debug.Log("Current Score -> Cleared");
            }

            /// <summary>
            /// Checks the level first and then the score, so a missing level is the error that gets
            /// reported. Stars are not refreshed here, unlike in AddScoreToLevelByTypes.
            /// </summary>
            public void AddCurrentScoreToCurrentLevel()
            {
                Debug.Log("GameState -> AddCurrentScoreToCurrentLevel");
                Debug.Log("IsCurrentLevel -> " + IsCurrentLevel);
                Debug.Log("IsCurrentScore -> " + IsCurrentScore);

                if (!IsCurrentLevel)
                {
                    Debug.Log("CurrentLevelNotFoundException");
                    throw new CurrentLevelNotSetException();
                }

                if (!IsCurrentScore)
                {
                    Debug.Log("CurrentScoreNotFoundException");
                    throw new CurrentScoreNotSetException();
                }

                AddScoreToLevel(CurrentLevel, CurrentScore);
            }

            /// <summary>
            /// Lets the current score be saved to a level other than CurrentLevel; only the score
            /// is checked for null.
            /// </summary>
            public void AddCurrentScoreToLevel(Level level)
            {
                if (!IsCurrentScore)
                {
                    throw new CurrentScoreNotSetException();
                }

                AddScoreToLevel(level, CurrentScore);
            }

            /// <summary>
            /// Appends with no duplicate check, so calling this twice with the same Score adds it
            /// twice. It throws if level is null.
            /// </summary>
            public void AddScoreToLevel(Level level, Score score)
            {
                Debug.Log("GameState -> AddScoreToLevel");
                Debug.Log("Is Currently Score? " + level.IsScores);

                level.Scores.Add(score);
            }

            /// <summary>
            /// Looks up by type and throws for an unknown game or level. After adding the score it
            /// recomputes that level's stars, so they reflect the new score straight away.
            /// </summary>
            public void AddScoreToLevelByTypes(GameType gameType, LevelType levelType, Score score)
            {
                var game = Games.Find(gameType);

                if (game == null)
                {
                    throw new GameNotFoundException("GameType: " + gameType);
                }

                var level = game.FindLevel(levelType);

                if (level == null)
                {
                    throw new LevelNotFoundException("LevelType: " + levelType);
                }

                AddScoreToLevel(level, score);

                RefreshStarsByLevel(level);
            }

			/// <summary>
			/// The game must be set first, because SetCurrentLevel(LevelType) looks the level up
			/// inside CurrentGame.
			/// </summary>
			public void SetCurrentLevel(GameType gameType, LevelType levelType)
			{
				SetCurrentGame(gameType);
				SetCurrentLevel(levelType);
			}

            /// <summary>
            /// Clearing the game also clears the level and resets the score, in that order.
            /// </summary>
            public void ClearCurrentGame()
            {
                CurrentGame = null;

                ClearCurrentLevel();

                Debug.Log("Current Game -> Cleared");
            }

			public void ClearCurrentLevel()
			{
				CurrentLevel = null;

                ClearCurrentScore();

                Debug.Log("Current Level -> Cleared");
			}

            /// <summary>
            /// Uses an exact count match. For example, with five three-level games and four fully
            /// played, 4 != 5 gives false. An empty collection would give 0 == 0 and return true.
            /// </summary>
            public bool IsSplitScreenGameUnlocked
            {
                get
                {
                    // Unlocked once every level of the 3-level games is played
                    var res = All3LevelGames.Where(x => x.IsAllLevelsPlayed).ToList();
                    return res.Count == All3LevelGames.Count;
                }
            }

            public int GamesTotal
            {
                get
                {
                    return Games.Count();
                }
            }

            public Levels LevelsPlayed
            {
                get
                {
                    return Games.LevelsPlayed;
                }
            }

            public int LevelsPlayedTotal
            {
                get
                {
                    return LevelsPlayed.Count;
                }
            }

            public int StarsTotal
            {
                get
                {
                    return Games.Stars;
                }
            }

            public int OverallScore
            {
                get
                {
                    return Games.OverallScore;
                }
            }

            /// <summary>
            /// Lists the same five game types that LoadDefault gives three levels each; the
            /// split-screen type is not included.
            /// </summary>
            public List<GameType> All3LevelGameTypes
            {
                get
                {
                    if (_All3LevelGameTypes == null)
                    {
                        _All3LevelGameTypes = new List<GameType>();

                        _All3LevelGameTypes.Add(GameType.BiggerOrSmaller);
                        _All3LevelGameTypes.Add(GameType.OddOneOut);
                        _All3LevelGameTypes.Add(GameType.RightOrWrong);
                        _All3LevelGameTypes.Add(GameType.SpellTest);
                        _All3LevelGameTypes.Add(GameType.StroopTest);
                    }

                    return _All3LevelGameTypes;
                }
            }

            public List<LevelType> All3LevelTypes
            {
                get
                {
                    if (_All3LevelTypes == null)
                    {
                        _All3LevelTypes = new List<LevelType>();

                        _All3LevelTypes.Add(LevelType.Level1);
                        _All3LevelTypes.Add(LevelType.Level2);
                        _All3LevelTypes.Add(LevelType.Level3);
                    }

                    return _All3LevelTypes;
                }
            }

            /// <summary>
            /// Checks against the app-wide progress manager's Locked collection, which LoadDefault
            /// creates and updates.
            /// </summary>
            public bool IsGameLocked(Game game)
            {
                return ProgessManager.Locked.Contains(game);
            }

            /// <summary>
            /// Throws for an unknown game type; otherwise defers to the overload above.
            /// </summary>
            public bool IsGameLocked(GameType gameType)
            {
                var game = Games.Find(gameType);

                if (Games == null)
                {
                    throw new Exception("GameState -> IsGameLocked -> Can't find requested game");
                }

                return IsGameLocked(game);
            }

            /// <summary>
            /// Uses the game's own LevelProgressManager. LoadDefault creates one only for the five
            /// three-level games, not for the split-screen game.
            /// </summary>
            public bool IsLevelLocked(Game game, Level level)
            {
                return game.ProgressManager.Locked.Contains(level);
            }

            public bool IsLevelLocked(Game game, LevelType levelType)
            {
                var level = game.FindLevel(levelType);

                if (level == null)
                {
                    throw new Exception("GameState -> IsLevelLocked -> Can't find requested level");
                }

                return IsLevelLocked(game, level);
            }

			/// <summary>
			/// Throws the same exceptions as AddScoreToLevelByTypes for an unknown game or level,
			/// then recomputes stars for that one level.
			/// </summary>
			public void RefreshStarsByTypes(GameType gameType, LevelType levelType)
            {
				var game = Games.Find(gameType);
				
				if (game == null)
				{
					throw new GameNotFoundException("GameType: " + gameType);
				}
				
				// Get Level
				var level = game.FindLevel(levelType);
				
				if (level == null)
				{
					throw new LevelNotFoundException("LevelType: " + levelType);
				}

                RefreshStarsByLevel(level);
            }

            public void RefreshCurrentLevelStars()
            {
                // Get Current Level
                if (!IsCurrentLevel)
                {
                    throw new CurrentLevelNotSetException();
                }

                RefreshStarsByLevel(CurrentLevel);
            }

            public void RefreshStarsByLevel(Level level)
            {
                level.RefreshStars(StarRules);
            }

			/// <summary>
			/// Covers every level of every game, including the split-screen game's single level.
			/// LoadDefault calls this after scores are loaded.
			/// </summary>
			public void RefreshStarsForAllGameLevels()
			{
				foreach (Game game in Games)
				{
					foreach (Level level in game.Levels)
					{
						RefreshStarsByLevel(level);
					}
				}
			}

            public AdManager AdManager { get; set; }

            public InAppPurchaseManager InAppPurchaseManager { get; set; }

            /// <summary>
            /// Does nothing if a manager already exists, so repeated calls are harmless. Buying the
            /// game stops ad setup. Only the AdMob advertising type creates a manager; any other
            /// type leaves AdManager null.
            /// </summary>
            public void SetupAdManager()
            {
                Debug.Log("Game State -> First time to use ad manager, setting up Ad Manager now");

                if (AdManager != null)
                {
                    Debug.Log("Game State -> Oops, looks like ad manager already setup");

                    return;
                }

                if (!IsPurchased)
                {
                    Debug.Log("Game State -> Game is not purchased, so setting ad manager up");

                    if (Capabilities.IsAdvertisingCapable)
                    {
                        switch (Capabilities.AdvertisingType)
                        {
                            case AdvertisingType.GoogleAdMob:
                                AdManager = new AndroidGooglePlayAdManager();
                                // The banner and interstitial unit IDs come from the store
                                // settings; the third argument is passed as true here.
                                AdManager.Init(Capabilities.BannerAdUnitId, Capabilities.InterstitialAdUnitId, true);

                                break;
                        }

                        // Test mode is only logged here; it does not change the Init call above.
                        if (Capabilities.IsAdvertisingTestMode)
                        {
                            UnityEngine.Debug.Log("GameState -> AdMob -> Test Mode");
                        }
                    }
                }
                else
                {
                    Debug.Log("Game State -> Game is purchased, don't bother setting up ad manager");
                }
            }




			#endregion

            /// <summary>
            /// Loads without wiping saved data, unless the store settings ask for a wipe at start.
            /// </summary>
            public static GameState LoadDefault()
            {
                return LoadDefault(isForceClearStoredData: false);
            }

			/// <summary>
			/// Order matters. Settings come first because the wipe check reads them. Games and
			/// levels must exist before the progress managers are created and updated. Scores must
			/// load before stars are refreshed.
			/// </summary>
			public static GameState LoadDefault(bool isForceClearStoredData)
			{
				Debug.Log("GameState -> Loading Default");
				
				GameState gameState = new GameState();
				
				// Set Capabilities of Build
				var build = AndroidBuildType.GooglePlay;
				
				// The build type is a fixed local value, so the Google Play branch runs. Only that
				// branch creates purchase and leaderboard managers.
				switch (build)
				{
				case AndroidBuildType.AmazonStore:
					
					// Create Amazon Settings
					gameState.Capabilities = new AmazonSettings();
					
					break;
				case AndroidBuildType.GooglePlay:
					
					// Create GooglePlay Settings
					gameState.Capabilities = new GooglePlaySettings();
					
					// Load GooglePlay Managers if it has IAP
					if (gameState.Capabilities.IsInAppPurchaseCapable)
					{
                        Debug.Log("GameState -> Loading GooglePlayInAppPurchaseManager");
                        gameState.InAppPurchaseManager = new GooglePlayInAppPurchaseManager(gameState.Capabilities.InAppPurchaseKey);
                    }

                    // Load GooglePlay Leaderboard Manager
                    if(gameState.Capabilities.IsExternalLeaderBoardCapable
                       && gameState.Capabilities.ExternalLeaderboardType == ExternalLeaderboardType.GooglePlayGameServices)
                    {
                        Debug.Log("GameState -> Loading GooglePlayLeaderboardManager");
                        gameState.LeaderboardManager = new GooglePlayLeaderboardManager();
                    }
					
					break;
				case AndroidBuildType.NookStore:
					
					// Create Nook Settings
					gameState.Capabilities = new NookSettings();
						
					break;
				default:
					
					throw new Exception("Android Build Type was not Set");
				}
				
				// Check if it should clear all game prefs at start, or if it was set as a force clear paramater
				if (gameState.Capabilities.IsClearGamePrefsAtStart || isForceClearStoredData)
				{
					PlayerPrefs.DeleteAll();
				}
				
				// Set Current Game and Level to None
				gameState.CurrentGame = null;
				gameState.CurrentLevel = null;
				
				// Load Games
				Games games = new Games();
				gameState.Games = games;
				
				games.Add(new Game()
				          {
					Title = "BIGGER OR SMALLER",
					Type = GameType.BiggerOrSmaller,
					
					Levels = new Levels()
				});
				
				
				games.Add(new Game()
				          {
					Title = "ODD ONE OUT",
					Type = GameType.OddOneOut,
					
					Levels = new Levels()
				});
				
				
				games.Add(new Game()
				          {
					Title = "RIGHT OR WRONG",
					Type = GameType.RightOrWrong,
					
					Levels = new Levels()
				});
				
				
				games.Add(new Game()
				          {
					Title = "SPELL TEST",
					Type = GameType.SpellTest,
					
					Levels = new Levels()
                });

                games.Add(new Game()
                          {
                    Title = "STROOP TEST",
                              Type = GameType.StroopTest,

                              Levels = new Levels()
                          });

                // Gives each of the five games Level1 to Level3 at zero stars. Each Level points
                // back to its game through Parent. The game's progress manager is created only
                // after all three levels are added, then updated at once.
                foreach (Game game in games)
				{
					game.Levels.Add(new Level()
					                {
						Parent = game,
						
						Title = LevelType.Level1.ToString(),
						Type = LevelType.Level1,
						Stars = 0
					});
					
					game.Levels.Add(new Level()
					                {
						Parent = game,
						
						Title = LevelType.Level2.ToString(),
						Type = LevelType.Level2,
						Stars = 0
					});
					
					game.Levels.Add(new Level()
					                {
						Parent = game,
						
						Title = LevelType.Level3.ToString(),
						Type = LevelType.Level3,
						Stars = 0
					});

                    // Create Level Progress Manager
                    game.ProgressManager = new LevelProgressManager(game);
                    game.ProgressManager.Update();
				}

                // Add Left / Right Split Screen Game
                Game splitGame = new Game()
                {
                    Title = "SPLIT BRAIN CHALLENGE",
                    Type = GameType.LeftRight,

                    Levels = new Levels()
                };

                // The split-screen game is added after the loop above, so it gets only one
                // SingleLevel and no per-game progress manager.
                games.Add(splitGame);

                splitGame.Levels.Add(new Level()
                {
                    Parent = splitGame,

                    Title = LevelType.SingleLevel.ToString(),
                    Type = LevelType.SingleLevel,
                    Stars = 0
                });

                // Create a Progress Manager
                gameState.ProgessManager = new GameProgressManager(gameState);
                // Created after all six games are in place, because it is given the whole
                // GameState.
                gameState.ProgessManager.Update();

                // Create an Achievement Manager
                gameState.AchievementManager = new AchievementManager(gameState);


				
				// Force load the Scores, so the Manager will load from local storage in the case of the Android version.
				foreach (Game game in games)
				{
					foreach (Level level in game.Levels)
					{
						Scores scores = level.Scores;
					}
				}

                // Reload the Stars
                gameState.RefreshStarsForAllGameLevels();

				// Load Spell Word
				gameState.WordList = SpellTestWords.Load("SpellTestWords/Words");
				
				Debug.Log("GameState -> Finished loading default.");
				
				return gameState;
			}





            /// <summary>
            /// Needs ad support, interstitial support and an unpurchased game. The ad manager is
            /// created on first use. If setup leaves AdManager null, for example because of an
            /// unhandled advertising type, the RequestInterstitial call throws.
            /// </summary>
            public void RequestInterstitialAd()
            {
                // Do checks to see if we want to show ads
                if (Capabilities.IsAdvertisingCapable
               && Capabilities.IsInterstitialAdsCapable
               && !IsPurchased)
                {
                    Debug.Log("Game State -> Starting to Request Interstitial Ad");
                    Debug.Log("Game State -> Is Advertising Capable: " + Capabilities.IsAdvertisingCapable);
                    Debug.Log("Game State -> Is Interstitial Ads Capable: " + Capabilities.IsInterstitialAdsCapable);
                    Debug.Log("Game State -> Advertising Type: " + Capabilities.AdvertisingType);

                    if (Capabilities.IsAdvertisingCapable
                    && Capabilities.IsInterstitialAdsCapable)
                    {
                        Debug.Log("Game State -> Able to show Interstital Ad");

                        if (AdManager == null)
                        {
                            Debug.Log("Game State -> First time to use ad manager, setting up Ad Manager now");

                            // This is the first time we are using ad manager, so set it up now
                            SetupAdManager();
                        }

                        Debug.Log("Game State -> Making the call to REQUEST interstitial ad");

                        AdManager.RequestInterstitial();
                    }
                }
                else
                {
                    Debug.Log("Game State -> Not Requesting Interstitial Ad -> Intentionally");
                }
            }

            /// <summary>
            /// Uses the same gate and lazy setup as RequestInterstitialAd, then asks the manager to
            /// display the interstitial.
            /// </summary>
            public void ShowInterstitialAd()
            {
                // Do checks to see if we want to show ads
                if (Capabilities.IsAdvertisingCapable
                && Capabilities.IsInterstitialAdsCapable
                && !IsPurchased)
                {
                    Debug.Log("Game State -> Starting to Show Interstitial Ad");
                    Debug.Log("Game State -> Is Advertising Capable: " + Capabilities.IsAdvertisingCapable);
                    Debug.Log("Game State -> Is Interstitial Ads Capable: " + Capabilities.IsInterstitialAdsCapable);
                    Debug.Log("Game State -> Advertising Type: " + Capabilities.AdvertisingType);

                    if (Capabilities.IsAdvertisingCapable
                    && Capabilities.IsInterstitialAdsCapable)
                    {
                        Debug.Log("Game State -> Able to show Interstital Ad");

                        if (AdManager == null)
                        {
                            Debug.Log("Game State -> First time to use ad manager, setting up Ad Manager now");

                            // This is the first time we are using ad manager, so set it up now
                            SetupAdManager();
                        }

                        Debug.Log("Game State -> Making the call to show interstitial ad now using Ad Manager");

                        AdManager.DisplayInterstitial();
                    }
                }
                else
                {
                    Debug.Log("Game State -> Not Showing Interstitial Ad -> Intentionally");
                }
            }

            /// <summary>
            /// Defaults to false and saves that value when no purchase has been recorded. Setting
            /// it to true stops later ad requests, ad displays and new ad-manager setup.
            /// </summary>
            public bool IsPurchased
            {
                get
                {
                    if (_IsPurchased == null)
                    {
                        // Check Player Prefs for IsPurchased setting

                        // Get Preferences Key
                        string prefKey = "Purchased";

                        // Check Key Exists in Storage
                        if (!PlayerPrefs.HasKey(prefKey))
                        {
                            // Doesn't Exist, Must be the first time!

                            IsPurchased = false;
                        }
                        else
                        {
                            // Exists, Get it as an Integer, convert to a bool from 1 == true, 0 == false
                            IsPurchased = (PlayerPrefs.GetInt(prefKey) == 1);
                        }
                    }

                    return (bool)_IsPurchased;
                }
                set
                {
                    string prefKey = "Purchased";

                    if (_IsPurchased == null)
                    {
                        // Set it for the first time
                        _IsPurchased = value;
                        PlayerPrefs.SetInt(prefKey, Convert.ToInt32(value));
                    }
                    else
                    {
                        if (((bool)_IsPurchased) != value)
                        {
                            // Looks like it changed
                            _IsPurchased = value;
                            PlayerPrefs.SetInt(prefKey, Convert.ToInt32(value));
                        }
                    }
                }
            }

            /// <summary>
            /// Shown only when the build supports in-app purchase and nothing has been bought yet.
            /// For example, a capable build with IsPurchased true gives false.
            /// </summary>
            public bool IsShowPurchaseIcon
            {
                get
                {
                    return Capabilities.IsInAppPurchaseCapable && !IsPurchased;
                }
            }

			#region Saving and Clearing Method
			
            /// <summary>
            /// Throws NullReferenceException if no level is selected.
            /// </summary>
            public void MarkCurrentLevelAsPlayed()
            {
                CurrentLevel.IsPlayed = true;
            }
			
			#endregion

			#region Audio Methods
			
			/// <summary>
			/// Music preference is checked only when starting playback. Music that is already
			/// playing is left alone even if the preference is off.
			/// </summary>
			public void PlayMainThemeMusic()
			{
				if (!BackgroundMusic.isPlaying)
				{
					if (!IsMusicPreference)
					{
						return;
					}
					
					BackgroundMusic.Play();
				}
			}
			
			/// <summary>
			/// AudioSource.Pause keeps the playback position, so a later Play resumes from where it
			/// stopped.
			/// </summary>
			public void PauseMainThemeMusic()
			{
				if (BackgroundMusic.isPlaying)
				{
					BackgroundMusic.Pause();
				}
			}
			
			/// <summary>
			/// This method and the three sound methods below assume the matching AudioSource was
			/// assigned; a null source throws.
			/// </summary>
			public void PlayClickSound()
			{
				ClickSound.Play();
			}

			public void PlayErrorSound()
			{
				ErrorSound.Play();
			}
		
			public void PlayBackSound()
			{
				BackSound.Play();
			}

			public void PlayCorrectSound()
			{
				CorrectSound.Play();
			}
			
			#endregion


		
		#endregion
		
		#region Main Menu Methods


        /// <summary>
        /// For multis games (with scenes instead of prefabs)
        /// Checks if back button was hit, and loads appropriate
        /// menu.
        /// </summary>
        public void CheckAndProcessBackButtonExit()
        {
            // Check if is keyboard back play
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // In Unity, Escape also fires for the Android back button. Logging the cancel must
                // come before ClearCurrentLevel, because it reads CurrentLevel.Type.
                PlayClickSound();

                LogGameLevelCanceled();

                // Show interstitial ad if capable; it logs the level, so the level is cleared after
                ShowInterstitialAd();

                // Clear Level and Game
                ClearCurrentLevel();

                // Process Back Exit
                if (CurrentGame.Type == GameType.LeftRight)
                {
                    Application.LoadLevel("OutsideScene");
                }
                else
                {
                    Application.LoadLevel("MainMenus");
                }
            }
        }

        #endregion

        #region Analytics Methods

        /// <summary>
        /// The event category joins game type and level type, for example "SpellTest - Level2". It
        /// needs both CurrentGame and CurrentLevel set. Hits are sent straight away rather than
        /// batched.
        /// </summary>
        public void LogGameLevelCanceled()
        {
            Debug.Log("GameState -> LogGameLevelCanceled");
            
            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                    .SetEventCategory(CurrentGame.Type.ToString() + " - " + CurrentLevel.Type.ToString())
                                    .SetEventAction("Canceled"));
            
            GoogleAnalytics.DispatchHits();
        }

        /// <summary>
        /// Sends the same category as the cancel event, with the score as the event value, for
        /// example 50 for a score of 50.
        /// </summary>
        public void LogGameLevelCompleted(int score)
        {
            Debug.Log("GameState -> LogGameLevelCompleted -> Score: " + score);
            
            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                     .SetEventCategory(CurrentGame.Type.ToString() + " - " + CurrentLevel.Type.ToString())
                                     .SetEventAction("Completed")
                                     .SetEventLabel("Score")
                                     .SetEventValue(score));
            
            GoogleAnalytics.DispatchHits();
        }

        public void LogGameLevelStarted()
        {
            Debug.Log("GameState -> LogGameLevelStarted");
            
            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                    .SetEventCategory(CurrentGame.Type.ToString() + " - " + CurrentLevel.Type.ToString())
                                    .SetEventAction("Started"));
            
            GoogleAnalytics.DispatchHits();
        }

        public void LogGameAdShown()
        {
            Debug.Log("GameState -> LogGameAdShown");

            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                     .SetEventCategory(CurrentGame.Type.ToString() + " - " + CurrentLevel.Type.ToString())
                                     .SetEventAction("Ad Displayed"));

            GoogleAnalytics.DispatchHits();
        }

        /// <summary>
        /// Reads DaysSinceFirstRun twice. If there is no first-run stamp yet, this stamps the
        /// current time, so the value reported is 0.
        /// </summary>
        public void LogGameDaysInstalled()
        {
            Debug.Log("GameState -> LogGameDaysInstalled -> " + DaysSinceFirstRun);

            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                     .SetEventCategory("Overall App")
                                     .SetEventAction("Days Installed")
                                     .SetEventValue(DaysSinceFirstRun));

            GoogleAnalytics.DispatchHits();
        }

        /// <summary>
        /// Music on is sent as 1 and off as 0.
        /// </summary>
        public void LogGameSettingsSoundChanged(bool isOn)
        {
            Debug.Log("GameState -> LogGameSettingsSoundChanged -> " + Convert.ToInt16(isOn));

            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                     .SetEventCategory("Settings")
                                     .SetEventAction("Changed Music")
                                     .SetEventValue(Convert.ToInt16(isOn)));

            GoogleAnalytics.DispatchHits();
        }

        public void LogGameMoreInfoVisit()
        {
            Debug.Log("GameState -> LogGameMoreInfoVisit");

            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                     .SetEventCategory("Settings")
                                     .SetEventAction("More Info")
                                     .SetEventValue(1));

            GoogleAnalytics.DispatchHits();
        }

        public void LogGameIAPPurchaseClicked()
        {
            Debug.Log("GameState -> LogGameIAPClicked");

            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                     .SetEventCategory("IAP")
                                     .SetEventAction("Attempt Purchase")
                                     .SetEventValue(1));

            GoogleAnalytics.DispatchHits();
        }

        public void LogGameIAPRestoreClicked()
        {
            Debug.Log("GameState -> LogGameIAPClicked");

            GoogleAnalytics.LogEvent(new EventHitBuilder()
                                     .SetEventCategory("IAP")
                                     .SetEventAction("Attempt Restore")
                                     .SetEventValue(1));

            GoogleAnalytics.DispatchHits();
        }


        /// <summary>
        /// Always records the screen, but sends queued hits only when submit is true, so several
        /// screens can be batched into one dispatch.
        /// </summary>
        public void LogCurrentScreen(string screenName, bool submit)
        {
            GoogleAnalytics.LogScreen(screenName);

            if (submit)
            {
                GoogleAnalytics.DispatchHits();
            }
        }


        #endregion

        #region Message Methods

        /// <summary>
        /// Shows a native Android alert through EtceteraAndroid with a single button.
        /// </summary>
        public void DisplayMessage(string title, string message, string button)
        {
            EtceteraAndroid.showAlert(title, message, button);
        }

        #endregion
    }

    /// <summary>
    /// Event data for a selected answer; IsCorrect says whether that answer was right.
    /// </summary>
    public class AnswerSelectedEventArgs : EventArgs
    {
        public AnswerSelectedEventArgs() { }

        #region Properties

        public bool IsCorrect { get; set; }

        #endregion
    }
}
