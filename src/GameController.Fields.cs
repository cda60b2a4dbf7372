/*
 * Declares the state that every part of the partial GameController MonoBehaviour shares. It holds
 * scene references to cameras, GUI textures and texts, textures, fonts, audio clips and sources
 * and helper scripts, plus private counters, flags and timers for play, menus, multiplayer, prizes
 * and stored statistics. Because the class is partial, all its other parts read and write these
 * same fields instead of passing values between methods. Public fields are serialized by Unity, so
 * a value saved in the Inspector replaces the initializer written here, while private fields start
 * from their initializer or the type default. Game modes are numbered by float fields from
 * GMMainMenu (0) to GMStore (16).
 */
using UnityEngine;

[System.Serializable]
public partial class GameController : MonoBehaviour {
	
	public GUIText guiTextObjDebug;
	
	/// <summary>
	/// Both cameras are public scene references with no initializer, so each is null until it is
	/// assigned in the Inspector or by code of the class.
	/// </summary>
	public Camera mainCamera;
	public Camera mainCamera2;
	/// <summary>
	/// Private and unserialized, so it holds null when the component is created;
	/// keyboardIsDisplayed and keyboardText beside it are the only other keyboard state declared
	/// here.
	/// </summary>
	private iPhoneKeyboard myKeyboard;
	private bool keyboardIsDisplayed = false;
	private string keyboardText="";
	public GUITexture DarkBackground;
	public GUITexture TestButton; // used for debugging purposes, when markers are showing
	
	// Achievement Script
	public AchievementScript AchievementControlScript;
	
	// Achievement Group
	public Transform AchievementGroup;
	/// <summary>
	/// Each per-achievement counter is a private int and is not serialized, so every one starts at
	/// 0 whenever the component is created and keeps nothing between runs unless other code of the
	/// class stores and reloads it.
	/// </summary>
	private int achievementBonusBaby;
	private int achievementBullseye;
	private int achievementBaller;
	private int achievementRockinAndRollin;
	private int achievementHighRoller;
	private int achievementOldSchool;
	private int achievementLightsOut;
	private int achievementHotShot;
	private int achievementShootingStar;
	private int achievementAlleyAce;
	private int achievementHoopsHero;
	private int achievementSharpShooter;
	private int achievementRollingThunder;
	private int achievementOldSchoolLegend;
	private int achievementArcadeAlleyHoopsMVP;
	private int achievement3PtSpecialist;
	private int achievementCleanSweep;
	private int achievementYourTheBomb;
	private int achievementRubySneakers;
	private int achievementTriplePlay;
	private int achievementBasketHunter;
	private int achievementLittleSquirt;
	private int achievementRampItUp;
	private int achievementRainbowWarrior;
	private int achievementTargetKing;
	private int achievementMadCow;
	private int achievementSixGun;
	private int achievementBombardier;
	private int achievementPotOfGold;
	private int achievementBigSquirt;
	private int achievementSocialButterfly;
	/// <summary>
	/// The achievements array is public, so its length and contents can come from the Inspector,
	/// while totalAchievements is a separate int; any loop that indexes achievements up to
	/// totalAchievements depends on the two being set to agree.
	/// </summary>
	public int[] achievements;
	public int totalAchievements;
	
	// Options group
	public Texture2D ButtonTextureOnLit;
	public Texture2D ButtonTextureOffLit;
	public Texture2D ButtonTextureOnUnlit;
	public Texture2D ButtonTextureOffUnlit;
	public Texture2D ButtonFacebookLogin;
	public Texture2D ButtonFacebookLogout;
	public Transform OptionsGroup;
	public GUITexture OptionsBackground;
	/// <summary>
	/// Both are typed Texture, the type of GUITexture.texture, so either can be assigned to
	/// OptionsBackground without a cast.
	/// </summary>
	public Texture OptionsKiipBackground;
	public Texture OptionsNormalBackground;
	public GUITexture OptionsNameEntryBackground;
	public GUIText OptionsNameTapToChange;
	public GUIText OptionsNameEntry;

	/// <summary>
	/// Each setting has its own pair of On and Off GUITexture elements, separate from the four lit
	/// and unlit toggle textures declared above.
	/// </summary>
	public GUITexture OptionsButtonKiipOn;
	public GUITexture OptionsButtonKiipOff;
	public GUITexture OptionsButtonSoundOn;
	public GUITexture OptionsButtonSoundOff;
	public GUITexture OptionsButtonScoreSubmitOn;
	public GUITexture OptionsButtonScoreSubmitOff;
	public GUITexture OptionsButtonClose;
	public GUITexture OptionsButtonResetAchievements;
	public GUITexture OptionsButtonResetLocalScores;
	public GUITexture OptionsButtonFacebook;
	
	// Main Menu group
	public Transform MainMenuGroup;
	public Transform MainMenuScoresGroup;
	public GUITexture MainMenuButtonOptions;
	public GUITexture MainMenuBackground;
	public GUITexture MainMenuButtonPlay;
	public GUITexture MainMenuButtonSingle;
	public GUITexture MainMenuButtonMulti;
	public GUITexture MainMenuButtonPrizes;
	public GUITexture MainMenuButtonPurchasedPrizes;
	public GUITexture MainMenuButtonNewsIcon;
	public GUITexture MainMenuButtonLocalHS;
	public GUITexture MainMenuButtonGlobalHS;
	public GUITexture MainMenuButtonTrophy;
	public GUITexture MainMenuButtonHighScores;
	public GUITexture MainMenuScoresButton;
	public GUITexture MainMenuScoresButtonClose;
	public GUITexture MainMenuScoresBackground;
	public GUITexture MainMenuFreeText;
	public GUITexture MainMenuButtonBuy;
	public GUITexture MainMenuOptionsBackground;
	public Texture2D MainMenuButtonSingleLit;
	public Texture2D MainMenuButtonSingleNormal;
	public Texture2D MainMenuButtonMultiLit;
	public Texture2D MainMenuButtonMultiNormal;
	public Texture2D MainMenuButtonPlayLit;
	public Texture2D MainMenuButtonPlayNormal;
	public GUIText MainMenuTimesLeftText;
	public GUIText MainMenuTimesLeftText2;
	/// <summary>
	/// A single GUITexture paired with the two Texture2D assets below it; either texture can be set
	/// on this one element, so the coins image and the buy-game image share one screen position.
	/// </summary>
	public GUITexture MainMenuCoinsOrBuyGame;
	public Texture2D MainMenuCoinsTexture;
	public Texture2D MainMenuBuyGameTexture;
	public GUITexture MainMenuNoMorePlaysLeft;
	public GUIText MainMenuTotalTicketsAllTime;
	public GUITexture MainMenuLastButtonCheck;
	
	public MainMenuLighting mainMenuScript;

	// Loading Background
	public GUITexture LoadingBackground;
	public Texture2D blankTexture;

	// High Scores group
	public Transform HighScoresDisplayAndroid;
	public HighScoresMenu HighScoresMenuScript;
	public Transform HighScoresDisplay;
	public Transform HighScoresLocalGroup;
	public GUITexture HighScoresLocalButtonBack;
	public GUITexture HighScoresLocalButtonInTheBonus;
	public GUITexture HighScoresLocalButtonOldSchool;
	public GUITexture HighScoresLocalButton3PtShootout;
	public GUITexture HighScoresButtonsDisplay;
	/// <summary>
	/// There is a down-state texture for each of the three local high-score mode buttons; each is a
	/// Texture2D that fits the texture property of the matching GUITexture button above.
	/// </summary>
	public Texture2D HighScoresButtonDownInTheBonus;
	public Texture2D HighScoresButtonDownOldSchool;
	public Texture2D HighScoresButtonDown3PtShootout;
	public GUIText HighScoresNames;
	public GUIText HighScoresScores;

	// Game Over Group
	public Transform GameOverGroup;
	public GUITexture GameOverButtonMenu;
	public GUITexture GameOverButtonPlayAgain;
	public GUITexture GameOverButtonFacebook;
	public GUITexture GameOverNameEntryBackground;	
	public GUIText GameOverNameEntry;
	public GUIText GameOverHighScoreMessageLocal;
	public GUIText GameOverHighScoreText;
	public GUIText GameOverWaitingForMultiPlayerStart;
	public Texture2D GameOverRestartTexture;
	public GUIText GameOverMultiPlayerText;
	public GUITexture GameOverBackground;
	/// <summary>
	/// GameOverBackground is one GUITexture with two candidate textures, a normal one and a
	/// multiplayer one, declared right after it.
	/// </summary>
	public Texture2D GameOverBackgroundNormal;
	public Texture2D GameOverBackgroundMulti;
	public GUIText GameOverTotalTicketsAllTime;
	public GUIText GameOverTotalTicketsThisGame;
	public GUITexture GameOverKiipOff;
	public GUIText GameOverTimesLeft;
	public GUIText GameOverTimesLeft2;
	
	// News Message variables
	public bool loadingNews;
	public bool retrievingNewTexture;
	public bool newsLoaded;
	/// <summary>
	/// Typed Texture so that either of the Texture2D defaults below, or any other texture, can be
	/// stored here; the null initializer only counts when no Inspector value is saved for this
	/// public field.
	/// </summary>
	public Texture MessageNewsTexture = null;
	public Texture2D MessageNewsTextureDefaultiOS;
	public Texture2D MessageNewsTextureDefaultAndroid;
	public Texture2D MessageNewsTextureMoreStuff;
	public string MessageNewsItemID;
	public string MessageNewsAction;
	public string MessageNewsType;
	public string MessageNewsArg1;
	
	// Message variables
	public Transform MessageGroup;
	public GUITexture MessageCloseButton;
	public GUITexture MessageContinueButton;
	public GUITexture MessageDarkBackground;
	public GUITexture MessageTexture;
	public GUITexture MessageTextureButton;
	public Texture MessageBuyTexture;
	public string MessageAction;
	public GUIText MessageLine1;
	public GUIText MessageLine2;
	public GUIText MessageLine3;	
	public GUIText MessageLine4;
	public GUIText MessageLine5;
	public GUIText MessageLine6;
	public GUIText MessageTitle;
	/// <summary>
	/// Both are public floats without initializers, so they stay 0 unless values are saved for them
	/// in the Inspector.
	/// </summary>
	public float MessagePixelYPosStart;
	public float MessagePixelYStep;
	public GUITexture MessageDoNotShowAgainCheckbox;
	public Texture2D MessageDoNotShowAgainCheckboxChecked;
	public Texture2D MessageDoNotShowAgainCheckboxUnchecked;
	public GUIText MessageDoNotShowAgainText;
	
	// Game Paused variables
	public Transform GamePausedGroup;
	public GUITexture GamePausedButtonMenu;
	public GUITexture GamePausedButtonRestart;
	public GUITexture GamePausedButtonResume;
	public GUITexture GamePausedInstructions;
	public GUITexture GamePausedBackground;
	public Texture2D GamePausedRestartTexture;
	public Texture2D GamePausedCannotRestartTexture;

	// Chat Group
	public Transform ChatGroup;
	public GUITexture ChatMessage;
	public bool isShowingChatMessage = false;
	public float ChatMessageShown;
	public GUITexture ChatOn;
	public GUITexture ChatOff;
	
	// Game Selection
	public GUITexture GameSelectionButtonOldSchool;
	public GUITexture GameSelectionButtonInTheBonus;
	public GUITexture GameSelectionButtonThreePointShootout;
	public Texture2D GameSelection3PtOff;
  	public Texture2D GameSelection3PtOn;
  	public Texture2D GameSelectionITBOff;
  	public Texture2D GameSelectionITBOn;
  	public Texture2D GameSelectionOSOff;
  	public Texture2D GameSelectionOSOn;
  	/// <summary>
  	/// Private float with no initializer, so it starts at 0, the same number as GMMainMenu's
  	/// initializer.
  	/// </summary>
  	private float holdGameModeForDisconnect;
	
	// Game Pause Button
	public GUITexture GamePauseButton;
	public Texture2D GamePauseTexture;
	public Texture2D GameResumeTexture;

	
	#region // technology for multiplayer
	/// <summary>
	/// Three separate MultiplayerScript references, each public and null until it is wired in the
	/// Inspector.
	/// </summary>
	public MultiplayerScript GameCenterMultiPlayer1GroupScript;
	public MultiplayerScript GameCenterMultiPlayer2GroupScript;
	public MultiplayerScript GameCenterMultiPlayer3GroupScript;
  	#endregion
  
	// Regular game variables
	public bool MenuButtonPressed;
	/// <summary>
	/// TotalScore, timeLeft and several ball counters below are floats; a float stores every whole
	/// number exactly only up to 16,777,216, so totals kept below that add and compare without
	/// rounding.
	/// </summary>
	public float TotalScore = 0;
	public float timeLeft = 0;
	public GUIText scoreText;
	public GUIText timeText;
	public float totalGameTimeOldSchool; // in seconds
	public float totalGameTimeInTheBonus; // in seconds
	public float totalGameTimeThreePointShootout; // in seconds
	public bool gameStarted = false;
	public bool gameOver  = false;
	public bool gameIsPaused  = false;
	public bool screenTapped;
	public bool cannotRollBall; // used to determine if the game has just been resumed and to cancel the ball tap
	public bool cancelTimer;
	public string PlayerName;
	public Renderer numMarker;
	/// <summary>
	/// These private float counters start at 0 explicitly, the same value the type default would
	/// give, so the initializers change nothing at runtime.
	/// </summary>
	private float BonusCtr = 0;
	private float ballCtr = 0;
	private float ballsCompleted = 0;
	private float threePointShootoutBallCtr = 0;
	public GameObject hoopsGroup; 
	private HoopScript[] hoopScriptArray;
	private BallScript[] ballScriptArray;
	private float nextBallCtr;
	private bool gameInBonus;
	private float bonusTime;
	private float bonusTimeBombsAway;
	private float bonusTimeRainbow;
	private float bonusTimeMovingTarget;
	/// <summary>
	/// bonusTimeSpellShot is the only bonus timer here with an initializer, and 0 is also what its
	/// sibling private float fields start at.
	/// </summary>
	private float bonusTimeSpellShot = 0; 
	private float bonusStartTime;
	
	/// <summary>
	/// Bonus amounts are public, so their values come from the Inspector; without saved values each
	/// reads 0.
	/// </summary>
	public float allHoopBonus;
	public float spellShotCompletedBonus;
	public float rainbowCompletedBonus;
	public float movingTargetBonus;
	
	/// <summary>
	/// DefaultVolume is 1, the top of the 0 to 1 range Unity accepts for AudioSource.volume;
	/// SoundFXVolume is public and reads 0 unless it is set in the Inspector.
	/// </summary>
	public float SoundFXVolume ;
	private float DefaultVolume = 1;
	/// <summary>
	/// Clips are assets assigned in the Inspector; a clip only sounds when played through an
	/// AudioSource, such as one of the sources declared further down.
	/// </summary>
	public AudioClip readySetGoAudio;
	public AudioClip releaseBalls;
	public AudioClip timerBeepAudioClip;
	public AudioClip twoPointBasketSound;
	public AudioClip doubleBonusBasketMadeSound;
	public AudioClip spellShotShotMade;
	public AudioClip wrongBasketMadeSound;
	public AudioClip spellShotCow;
	public AudioClip spellShotPig;
	public AudioClip spellShotBat;
	public AudioClip spellShotCat;
	public AudioClip spellShotDog;
	public AudioClip startGame;
	public AudioClip bonusMusic1;
	public AudioClip bonusMusic2;
	public AudioClip bonusMusic3;
	public AudioClip bonusMusic4;
	public AudioClip bonusRainbowBeam;
	public AudioClip bonusRainbowCompleted;
	public AudioClip gameOverAudio;
	public AudioClip basketMade;
	public AudioClip rollBallAudioClip;
	public AudioClip ballClank;
	public AudioClip crowd;
	public AudioClip mainMenuAudio;
	public AudioClip crowdBoo;
	public AudioClip cashRegisterAudio;
	public AudioClip bonus1Audio;
	public AudioClip bonus2Audio;
	public AudioClip bonus3Audio;
	public AudioClip bonus4Audio;
	public AudioClip crowdCheerAudio;
	public AudioClip MovingTargetBeamAudio;
	public AudioClip MovingTargetHitAudio;
	public AudioClip clickAudio;
	public AudioClip negativeAudio;
	
	public AudioClip cowPieAudio;
	
	/// <summary>
	/// Separate AudioSource components let music, crowd noise, bonus sound, timer beeps, clicks and
	/// the ball roll sound at the same time, since one AudioSource plays a single clip through Play
	/// and starting another replaces it.
	/// </summary>
	public AudioSource mainMenuMusicAudioSource;
	public AudioSource crowdSoundAudioSource;
	public AudioSource bonusSoundAudioSource;
	public AudioSource timerBeepAudioSource;
	public AudioSource buttonClickAudioSource;
	public AudioSource ballRollAudioSource;
	public bool isPlayingCrowdNoise;
	public bool isPlayingBonusAudio;
	
	public float distance;	

	/// <summary>
	/// Drag state for a shot: start, end and last positions with matching times; draggingBall
	/// starts false, so no drag is under way when the component is created.
	/// </summary>
	private bool draggingBall = false;
	private Vector3 ballStartPos;
	private Vector3 ballEndPos;
	private Vector3 ballLastPos;
	private float ballLastTime;
	private Vector3 holdLastTouchPos;
	
	/// <summary>
	/// Public limits with no initializer, so both read 0 until values are saved for them in the
	/// Inspector.
	/// </summary>
	public float rollMinVelocity;
	public float rollMaxVelocity;
	private float dragStartTime;
	private float dragEndTime;
	private float dragLength;
	private float totalDragTime;
	public Transform ballTransformClone;
	public Transform ballSpawnPos;
	public Transform ballCloneSpawnPos;
	private bool ballIsVisible = false;
	private float lastShotTime = 0f;
	private float minNextShotTime;
	private bool ballCtrUpdated = false;
	private bool ballTouched = false;
	private float speed;
	/// <summary>
	/// lastTimeCheck and timeToWaitForShotToFinish are doubles while the other timers here are
	/// floats, so arithmetic mixing one of them with a float promotes the float to double.
	/// </summary>
	private double lastTimeCheck = 0;
	public double timeToWaitForShotToFinish;
	private float Ctr=0;
	
	
	#region // debug stuff
	/// <summary>
	/// Debug references and state; the private fields start at their type defaults, so lastPhase
	/// holds TouchPhase.Began, the enum's zero value.
	/// </summary>
	public Transform debugMarker;
	private TouchPhase lastPhase;
	private Vector3 holdLastFingerPosition;
	private Vector3 holdCurrentFingerPosition;
	
	private float lastPosTime;
	private string debugStr;
	#endregion
	
	private float holdButtonColor;
	
	// display markers that will show the max and min direction of the ball shot
	public Transform minDirectionMarker;
	public Transform maxDirectionMarker;
	public Transform dirMarker;
	
	// Bowl-em-up Machine
	public Transform BowlEmMachineObject;
	public Transform BowlEmMachineObject2;
	private int BowlEmMachineCurrentGroupNo;
 	private int BowlEmMachineSkin1;
 	private int BowlEmMachineSkin2;
 
	// Highscores
	public HighScores HighScoresScript;
	// scoreboard message - used for messages, like highscores, cash in the bonus, etc.
	public Transform ScoreboardMessaging;
	public ScoreboardMessage scoreboardScript;
	public bool welcomeMessageDisplayed;
	public string holdScoreboardMessage;
	public float moneyBallNumber;
	
	// Game Over Audio Played
	public bool gameOverAudioHasBeenPlayed;
	public bool restartingGame;
	
	public MachineLighting machineLightingScript;
	
	// track nextShotCtr
	private string currentBalls;
	private float lastClickTime;
	private float currentMachineSkin;
	
	private float currentBonus1BallSkin;               
	private float currentBonus2BallSkin;               
	private float currentBonus3BallSkin;               
	private float currentBonus4BallSkin;               
	private bool ballsCreated = false;
	
	private float bonusType;
	private bool bonusCompleted;
	private float curBasketPoints;
	
	private float secondsPerBasket;
	private float secondsPerBasketCounter;
	
	
	// hold over
	private float holdHoopNo;
	private float holdHoopNo2;
	private float curHoopNo;
	private float cur3PtHoopNo;
	
	
	
	// Game Control
	public float GMMainMenu = 0;
	public float GMGameSelection = 1;
	public float GMHighScores = 2;
	public float GMInTheBonus = 3;
	public float GMThreePointShootout = 4;
	public float GMGameOver = 5;
	public float GMCredits = 6;
	public float GMInstructions = 7;
	public float GMSettings = 8;
	public float GMGamePaused = 9;
	public float GMResetHighScores = 10;
	public float GMOldSchool = 11;
	public float GMOptions = 12;
	public float GMDisconnect = 13;
	public float GMChatMessage = 14;
	public float GMPrizes = 15;
	public float GMStore = 16;
	/// <summary>
	/// CurrentGameMode is private and has no initializer, so a new component reads 0, the same
	/// number as GMMainMenu as written, until it is assigned.
	/// </summary>
	private float CurrentGameMode;
	/// <summary>
	/// oldSchoolGameMode starts at 0, equal to OSGameModeNormal, while OSGameModeDoublePoints is 1;
	/// all three are private, so the Inspector cannot change them.
	/// </summary>
	private float oldSchoolGameMode;
	private float OSGameModeNormal = 0;
	private float OSGameModeDoublePoints = 1;
	private float holdGameModeForPause; // holds the mode that the game was in prior to pausing
	private float HoldCurrentGameMode; //holds the mode that the game was in prior to going into help mode
	private float currentHighScoreDisplay;
	private float bonusTypeCtr;
	
	public Light gameLighting; // used in the Main Menu to change to red whenever the buttons are pressed
	private float bonusTotalPoints = 0;
	// used to hold finger location
	private Vector3 fingerTouchPos;

	private Transform ballTransform;
	private float currentDefaultBallType; // used to keep the default ball skin to a 50% or less chance of occurring
	
	private float rainbowHoopCtr = 0; //used for rainbow bonus
	private float spellShotHoopCtr = 0;
	private bool cannotPauseGame = false; // hold overs - to prevent the game from going into pause just after the money ball has gone through
	private bool cannotScoreBasket = false; 
	private bool flashingMessage = false;
	private bool flipMessage = false;
	private float timeStartWaitForBallsToFinish;
	private float timeToWaitForBallsToFinish;
	private bool timeHasExpired;
	
	#region // Google Play, Apple Store
	/// <summary>
	/// autoSubmitHighScores is private and starts false, so no Inspector value can change its
	/// starting state.
	/// </summary>
	private bool autoSubmitHighScores = false;
  	public string iPhoneUniqueID = "";
	public float butVar;
	public float buttonCheckCtr;
	public float buttonCheckMax;
	public bool showingNews;
	public bool showingCredits;
	public string UserFBID;
	public string UserFBName;
	/// <summary>
	/// Several settings here, such as ScoreSubmitAuto, ScoreSubmitAutoMessageShown,
	/// HappyHolidaysMessageShown and GameHasBeenRated, are floats rather than bools, so any test on
	/// them compares against a number.
	/// </summary>
	public float ScoreSubmitAuto;
	public float ScoreSubmitAutoMessageShown;
	public float HappyHolidaysMessageShown;
	
	public bool IsGlobalHighScore;
	public string HighScoreID;

	/// <summary>
	/// Each of the three stat blocks, suffixed ITB, OS and 3Pt, declares the same fourteen fields
	/// in the same order: the first ten as int, and the last four, longest and shortest time played
	/// and best and worst shooting percentage, as float.
	/// </summary>
	public int TotalGamesPlayedITB;
	public int TotalScoreForAllGamesITB;
	public int TotalOverallBasketsMadeITB;
	public int TotalOverallBallsITB;
	public int HighestScoreITB;
	public int MostBallsInOneGameITB;
	public int LowestScoreITB;
	public int TotalMinutesPlayedITB;
	public int MostBasketsMadeITB;
	public int MostBonusesITB;
	public float LongestTimePlayedITB;
	public float ShortestTimePlayedITB;
	/// <summary>
	/// A percentage built from two of the int fields needs a cast: 7 / 10 is 0 in C#, while 7f / 10
	/// is 0.7.
	/// </summary>
	public float BestShootingPercentageITB;
	public float WorstShootingPercentageITB;
	
	public int TotalGamesPlayedOS;
	public int TotalScoreForAllGamesOS;
	public int TotalOverallBasketsMadeOS;
	public int TotalOverallBallsOS;
	public int HighestScoreOS;
	public int MostBallsInOneGameOS;
	public int LowestScoreOS;
	public int TotalMinutesPlayedOS;
	public int MostBasketsMadeOS;
	public int MostBonusesOS;
	public float LongestTimePlayedOS;
	public float ShortestTimePlayedOS;
	public float BestShootingPercentageOS;
	public float WorstShootingPercentageOS;
	
	public int TotalGamesPlayed3Pt;
	public int TotalScoreForAllGames3Pt;
	public int TotalOverallBasketsMade3Pt;
	public int TotalOverallBalls3Pt;
	public int HighestScore3Pt;
	public int MostBallsInOneGame3Pt;
	public int LowestScore3Pt;
	public int TotalMinutesPlayed3Pt;
	public int MostBasketsMade3Pt;
	public int MostBonuses3Pt;
	public float LongestTimePlayed3Pt;
	public float ShortestTimePlayed3Pt;
	public float BestShootingPercentage3Pt;
	public float WorstShootingPercentage3Pt;
	
	public int TotalBasketsMade;
	public int TotalBonuses;
	public int TotalBalls;
	public float GameStartedTime;
	public bool showingAutoMessage;
	public bool showingHappyHolidaysMessage;
	public bool showingResetAchievementsMessage;
	public bool showingResetLocalScoresMessage;
	public float GameHasBeenRated;
	public bool GameRateRequest;
	public string LastViewDate;
  #endregion
	
	// Alternating screensizes (ex 800x480)
	public float screenWidth;
	public float screenHeight;
	public float screenWidthMod;
  	public float screenHeightMod;
  
 	/// <summary>
 	/// Public Font references, each null until assigned in the Inspector.
 	/// </summary>
 	public Font BMT32_1;
  	public Font LED48_1;
  	public Font BMT24_1;
  	public Font ArialNarrow32_1;
  	public Font BMT40_1;
  	public Font LED40_1;
  	public Font TimesSquare40_1;
  	public Font BMT28_5;
  	public Font LED32_1;
  	public Font ArialNarrow24_1;
  	public Font ArialNarrow24_2;
  	public Font BMT28_4;
  	public Font BMT28_2;
  	public Font BMT36_1;
  	public Font BMT28_1;
  	public Font BMT48_2;
  	public Font BMT24_2;
  	public Font BMT28_3;
  
	#region // touch control
	/// <summary>
	/// Touch state is split between public fields, which Unity serializes, and private ones; the
	/// drag positions here are Vector2, matching Touch.position, while ballStartPos and similar
	/// fields above are Vector3.
	/// </summary>
	public float touchCtr;
	public bool touchingScreen;
	public bool touchedButton;
	public bool finishedTouch;
	private float minXAlleyPosition;
	private float maxXAlleyPosition;
	public float myCurrentTouchNo; //keeps track of this touch to read only current
	private float holdLastTouchNo;
	private Vector2 holdLastMousePos;
	private float maxDirY;
	private Vector2 ballStartMosPos;
	private Vector2 ballEndMosPos;
	private Vector2 gamePausedPos;
	private Vector2 helpPos;
	#endregion
	
	/// <summary>
	/// isFreeVersion and isAndroidVersion are public, so their values come from what is saved in
	/// the Inspector rather than from an initializer.
	/// </summary>
	public bool isFreeVersion;
	public bool isAndroidVersion;
  // Mobile banners
	public GameObject mobclixBanner;
	public GUITexture mobclixBackground;
	
	
	// Game Center
	private string debugText;
	public bool gameCenterIsAvailable = false;
	private string gameCenterPlayerID;
	private string gameCenterPlayerAlias;
	private bool checkingForMPResponse;
	private bool isMultiPlayerGame ;
	private bool isMultiPlayerGameControllingPhone;
	private string multiPlayerControllingPlayerName;
	private int gameSelectionDisplayStatus; // 0 - nothing showing, 1 - play button, 2 - cancel button
	private float multiPlayerCount; // used to hold the count of how man players there are (default 1, multi 2+)
	private string[] multiPlayerGameConnectedPlayers;
	private bool multiPlayerGameOver = false;
	private bool multiPlayerGameCheckingForGameOver;
	private bool canShowMultiPlayerWinnerMessage;
	private bool loadingGameCenterPanel;
	private bool gameSelectionButtonsAreDisplayed;
	private bool gameOptionsAreDisplayed;
	
	private bool gamePausedButtonsDisplayed;
	private bool scoresButtonsAreDisplayed;
  	/// <summary>
  	/// Status codes fixed at 0 through 7, one per event and each number used once, private so the
  	/// Inspector cannot shift them; an incoming int status can be matched against them with ==.
  	/// </summary>
  	private int statusMatchmakingMatchmakerCancelled = 0;
  	private int statusMatchmakingPlayerConnectionFailed = 1;
  	private int statusMatchmakingPlayerDisconnected = 2;
  	private int statusMatchmakingPlayerConnected = 3;
  	private int statusMatchmakingMatchmakerFoundMatch = 4;
  	private int statusMatchmakingFriendRequestControllerFinished =  5;
  	private int statusVoiceChatPlayerBeganSpeaking = 6;
  	private int statusVoiceChatPlayerStoppedSpeaking = 7;

    // Progress wheel
    public Transform progressWheel;
    public AnimationScript progressWheelScript;
    public Camera progressWheelCamera;
	
	// Dealing with times played
	public float holdGameModeForMainMenu;
	public float timesPlayed;
	private float maxTimesPlayed;
	
	public float timesLeft;
	
	//Message Control
	public bool isShowingFreeMessage;
	public bool isShowingNoMorePlaysMessage;
	public string BuyAction;
	public Texture2D BuyGraphic;
	public Texture2D BuyGraphicAndroid;
	public Texture2D BuyGraphicAndroidAmazon;
	public Texture2D BuyGraphiciOS;
	public string AppStoreOrAndroidMarketID;
	public string freeVersionSuffix;
	public string freeVersionWord;
	
	public int coinSound;
	
	public int threePtBasketCtr;
	public int sixPtBasketCtr;
	public int cleanSweepCtr;
	public int scoredBallCtr;
	public string theVoiceChannel;
	public bool canChat;
	
	/// <summary>
	/// ChatStatusCannotChat, ChatStatusChatOff and ChatStatusChatOn have no initializers, so each
	/// holds 0 until assigned; chatStatus is public and PlayerChatStatus private.
	/// </summary>
	public int chatStatus;
	private int PlayerChatStatus;
	private int ChatStatusCannotChat;
	private int ChatStatusChatOff;
	private int ChatStatusChatOn;
	
	/// <summary>
	/// TotalTicketsAllTime is public, while the per-game and multiplayer ticket counts are private
	/// ints starting at 0.
	/// </summary>
	public int TotalTicketsAllTime;
	private int TotalTicketsThisGame;
	private int MultiPlayerTicketCount;
	private bool isTotallingTickets;
	public float holdGameModeForChatMessage;
	
	public bool debugToggle;
	
	// Prizes
	private int currentPrizeQuantity;
	private int currentPrizeCustomPrizeType;
	private int currentPrizeAdditionalInfo;
	private int currentPrizeInUse;
	private int prizeMaxSubscripts;
	private int prizeName;
	private int prizeDesc;
	private int prizeCustomPrizeType;
	private int prizeAdditionalInfo;
	private int prizeTicketsToBuy;
	private int prizeCanSell;
	private int prizeCanBuy;
	public string[] Prizes;
	private int totalPrizes;
	private int prizeMachineNormal;
	private int prizeBallNormal;
	private int prizeChineseYoYo;
	private int prizeRainbowBall;
	private int prizeLCDNecklace;
	private int prizeLCDRing;
	private int prizeWhoopeeCushion;
	private int prizeHandBuzzer;
	private int prizeWoodYoYo;
	private int prizeCowBall;
	private int prizeMachineOnTheFarm;
	private int prizeExtra10;
	private int prizeDisguise;
	private int prizeVampireTeeth;
	private int prizeBombBall;
	private int prizeCutFinger;
	private int prizeSpringEyes;
	private int prizeMP3Player;
	private int prizeJugglingBalls;
	private int prizeSmileyBall;
	private int prizeBlowout;
	private int prizeSpiritBall;
	private int prizeMachineGraveyard;
	private int prizeMagicCards;
	private int prizeClownNose;
	private int prizeTieDyeBall;
	private int prizePsychoSucker;
	private int prizeSquirtGun;
	private int prizeWaxLips;
	private int prizeMachineMummysTomb;
	private int prizeSandBall;
	private int prizeCandyBracelet;
	private int prizeHandClapper;
	private int prizeMoneyBall;
	private int prizeNoisemaker;
	private int prizeToyTrumpet;
	private int prizeBasketball;
	private int prizePeaceYoYo;
	private int prizeBlobLamp;
	private int prizeConfettiBall;
	private int prizeLEDTV;
	private int prizeMachineDarkForest;
	private int prizeBarkBall;
	private int prizeMachineMerryChristmas;
	private int prizeSnowBall;
	private int totalInAppPrizes;
	private int inAppPrizeExtraTimePack;
	private int inAppPrizeAdventureThemePack;
	private int inAppPrizeTicketPack;
	
	public PrizeScript PrizeControlScript;
	public Transform PrizesDisplay;
	public PrizesMenu PrizesMenuScript;
	/// <summary>
	/// These purchase identifiers are private strings without initializers, so they hold null until
	/// assigned.
	/// </summary>
	private string inAppPurchaseTicketPack;
	private string inAppPurchaseTimePack;
	private string inAppPurchaseAdventurePack;
	
	// extra time for in-app purchases
	public float extraTimeForGame;
	public float holdPrizeNo;
	
	public Transform topEmitter;
	public ParticleRenderer topEmitterMaterial;
	public string topEmitterType;
	public BallScript ballImageScriptObj;
	public Transform ballImage;
	public GUIText ballImageDesc;
	public string[] spellShotLetterArray;
	
	/// <summary>
	/// Three parts of one particle setup are referenced separately; each is a scene component
	/// assigned in the Inspector.
	/// </summary>
	public ParticleEmitter movingTargetParticleEmitter;
	public ParticleAnimator movingTargetParticleAnimator;
	public ParticleRenderer movingTargetParticleRenderer;
	public int currentMovingTargetEmitterType;
   
  	public bool flashingLights;
  	public Color gameFlashingColor;
  	
	public int TotalMultiplayerWins;
	
	public Transform machineDarkenBackground;
	public int holdLastSpellShotWordNo;
	public bool showDarkBackground;
	public string multiplayerNames;
	public bool iWon = false;
  
	public bool isShowingFBMessage;
  	public int adventurePackDownloaded;
  	public GUITexture messageContactingGameCenter;
  	public bool facebookIsAvailable;
  	public bool showingDoNotShowAgainMessage;
  	public string programInstallDate;
  	/// <summary>
  	/// Private float with no initializer, so it is 0 until assigned.
  	/// </summary>
  	private float hoursBeforeShowingFirstAutoMessage;
  	
  	public GameObject machines;
  	public GameObject hoops;
  	public GameObject machineGroup1;
  	public GameObject machineGroup2;
  	
  	// Fullscreen ad control
  	private int displayAdCtr = 0;
  	private bool fullScreenAdRequested;
  	
  	public Texture2D AutoScoreSubmitTexture;
  	public Texture2D HappyHolidaysTexture;
    
	public Material MessageFontMaterialLarge;
	
	// Total number of players that indivitual player beat
	public int totalPlayersWon;
	
	public bool isForAmazon;
	/// <summary>
	/// Starts at -1, a value outside every valid index of any array, so it can be told apart from
	/// index 0; being public, an Inspector value replaces it.
	/// </summary>
	public int currentAchievement = -1;
	public string currentEmailAddress;
  
	// Kiip 
	public bool KiipEnabled;
	public float KiipIsOn;
	
	// Limit No Of Plays support
	public bool limitNoOfPlays;
	
	/// <summary>
	/// Public bool that starts false unless it is set in the Inspector.
	/// </summary>
	public bool mobclixIsVisible;
	
	// Server Push support
	public PHPHandler PHPScript;
}
