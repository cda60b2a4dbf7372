/*
 * Shows an OnGUI high-score screen with three modes: local scores per game mode, global scores
 * over three time spans, and achievements with a stats page. Each Setup method fills shared state:
 * the column arrays otherInfoArray1-3 (split on "~"), the window text strings, menuLevel, the tab
 * button styles and the scroll bounds. OnGUI reads that state on every GUI call and draws the
 * header, the tabs and a window whose callback lays out rows shifted by scrollVector. Update runs
 * touch scrolling with coasting and elastic edges, and flags when a scroll thumb should be drawn.
 * InitHighScores must run before any drawing, since it copies the screen scale factors and
 * allocates the arrays that initArrays clears.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HighScoresMenu : MonoBehaviour
{
	private bool debugging;


	public GUISkin gSkin;


	private string windowText;
	public Texture2D iconVector;
	public Texture2D startBG;
	public string HSText;
	public Texture2D FBFavicon;
	/// <summary>
	/// Strength of the spring that pulls scrollVector back once it passes a bound. Update
	/// multiplies it by Time.deltaTime, so it acts as a rate per second.
	/// </summary>
	public float marginSpringiness;
	/// <summary>
	/// Multiplier on the finger's vertical delta. initWindowSettings sets it to -6, and the
	/// negative sign flips the direction because touch deltas grow upward while GUI y grows
	/// downward.
	/// </summary>
	public float touchSpeed;
	/// <summary>
	/// Rate at which the leftover drag speed decays after the finger lifts. Update scales it by the
	/// seconds since the last drag.
	/// </summary>
	public float coastSpeed;
	/// <summary>
	/// How far scrollVector may overshoot either bound. It is also the divisor that turns overshoot
	/// into resistance, so it must be nonzero.
	/// </summary>
	public float scrollMargin;
	/// <summary>
	/// Vertical offset of the content group inside the window. It starts at scrollMax (the top) and
	/// goes negative, down to -scrollMin, as the list scrolls up.
	/// </summary>
	public float scrollVector;
	/// <summary>
	/// Height by which the content overflows the window. Update clamps scrollVector at -scrollMin,
	/// and the thumb math in OnGUI divides by it.
	/// </summary>
	private float scrollMin;
	/// <summary>
	/// Upper scroll bound. Every Setup method copies it from scrollMaxGlobal.
	/// </summary>
	private float scrollMax;
	private float resistance;
	private float marginPressure;
	private float deltaY;
	private float startTime;
	/// <summary>
	/// Turns on the scroll physics in Update. Every Setup method sets it to true, and
	/// InitHighScores sets it to false.
	/// </summary>
	private bool hazSkrollin;
	/// <summary>
	/// True while a finger is down or the list moved more than 0.01 this frame. OnGUI draws the
	/// scroll thumb only while it is set.
	/// </summary>
	private bool izSkrollin;
	private float scrollMaxButtons;
	public float scrollMinButtons;
	public float windowPad;
	public Rect buttonsWindowRect;
	private Rect createdWindow;
	private Rect windowRect;
	private string windowStyle;
	/// <summary>
	/// Selects which branch of the OnGUI switch draws the tabs and the window. InitHighScores and
	/// every Setup method assign it.
	/// </summary>
	private StartMenuLevel menuLevel;
	public HighScores HighScoresScript;
	private HighScoresMenu thisScript;
	public TextAsset GlobalTextAsset;
	private string GlobalText;
	/// <summary>
	/// Private and only ever read, so it stays 0. Each Setup therefore resets scrollMax and
	/// scrollVector to 0, the top of the list.
	/// </summary>
	private float scrollMaxGlobal;
	/// <summary>
	/// Scroll range for the current content, computed as rows times row height or set to a fixed
	/// height. It is copied into scrollMin.
	/// </summary>
	public float scrollMinGlobal;
	/// <summary>
	/// Window rect set in the inspector. initWindowSettings scales it to the screen once, and the
	/// Setup methods copy it into windowRect.
	/// </summary>
	public Rect GlobalWindowRect;
	public GUIStyle buttonStyle = new GUIStyle();
	public Font myFont16;
	public Font myFont12;
	public string windowTextStr;
	public string windowTextStr2;
	public string windowTextStr3;
	public string windowTextStrMessage;
	public string windowFriendStr;
	/// <summary>
	/// Height of one row, used to turn a row count into a scroll range. initWindowSettings replaces
	/// the default with 33.4.
	/// </summary>
	public float fontHeightInPixels = 17.8f;
	/// <summary>
	/// Names of GUIStyles in the skin for the tab buttons. The Setup methods swap between
	/// "ButtonInsideNormal" and "ButtonInsideSelected" to mark the active tab.
	/// </summary>
	public string insideButton1Style = "Button";
	public string insideButton2Style = "Button";
	public string insideButton3Style = "Button";
	public string insideButton4Style = "Button";
	public AudioClip ButtonClickAudio;
	public float SoundFXVolume = 8;
	public float guiRowSize = 270;
	public Texture FBDefaultPicture;
	/// <summary>
	/// Forty textures, each filled with FBDefaultPicture by resetPictureArray.
	/// </summary>
	public Texture[] myPicTexture;
	public float totRecs;
	public Texture myFBPicture;
	public Texture blackBackgroundPicture;
	public bool aConnectionFound;
	public string FBStatusText;
	public bool windowDataSetup;
	public bool cannotConnectToTheInternet;
	/// <summary>
	/// While either fade flag is set, OnGUI draws only the black cover texture and returns before
	/// any menu drawing.
	/// </summary>
	public bool fadingToMainMenu;
	public bool fadingInFromMainMenu;
	public GameController GameControllerScript;
	public bool showingStats;
	public string tempText;
	/// <summary>
	/// Scale factors copied from GameController. The layout is written in 320x480 units (see the
	/// background DrawTexture in OnGUI) and multiplied by these.
	/// </summary>
	public float screenWidthMod;
	public float screenHeightMod;
	public Font HSNamesLarge;
	public Font MultiPlayerLarge;
	public Font HSSmallLarge;
	public Font HSDatesLarge;
	public Font HSNames;
	public Font MultiPlayer;
	public Font HSSmall;
	public Font HSDates;
	/// <summary>
	/// Guards initWindowSettings so the rects and scroll values are scaled only once. A second pass
	/// would multiply them by the screen factors again.
	/// </summary>
	public bool windowSettingsInitialized;
	/// <summary>
	/// Height of each striped background tile behind the rows. It is scaled only on screens wider
	/// than 399 pixels, and some window callbacks overwrite it.
	/// </summary>
	public float labelBackgroundHeight;
	public Texture2D theAchievementMap;
	/// <summary>
	/// One flag per achievement from the achievements string. "1" draws that achievement's own
	/// icon; any other value draws frame 31.
	/// </summary>
	public string[] achievementsArray;
	/// <summary>
	/// Per-row column text. Score views use name, score and date; the achievements view uses name,
	/// points and description. An empty name hides the row in the score windows.
	/// </summary>
	public string[] otherInfoArray1;
	public string[] otherInfoArray2;
	public string[] otherInfoArray3;
	/// <summary>
	/// Scale applied to achievement icons. initWindowSettings sets 0.5 on screens narrower than 400
	/// pixels and 1 otherwise.
	/// </summary>
	public float imageMapWidthModifier;
	public float imageMapHeightModifier;
	/// <summary>
	/// Size of one atlas frame as a fraction of the atlas: 0.25 by 0.125 gives 4 columns and 8
	/// rows, 32 frames in all.
	/// </summary>
	private Vector2 textureScale;
	private float totalFramesInTexture;
	private string textureFrameLocations;
	/// <summary>
	/// Pixel top-left corner of each 64x64 atlas frame, indexed row * 4 + column.
	/// </summary>
	private Vector2[] achievementLocArray;
	private string[] animArray;
	private float xFrames;
	private float yFrames;
	public int achievementImageSizeX = 64;
	public int achievementImageSizeY = 64;
	/// <summary>
	/// When true, CreateWindowGlobal appends " hours ago" to each date cell. Only
	/// SetupGlobalWindowLast24Hours sets it.
	/// </summary>
	public bool isLast24;

	/// <summary>
	/// Sets field defaults. Values saved on the component in the inspector are applied after this
	/// and override them. HSText is the GUIStyle name for the header image.
	/// </summary>
	public HighScoresMenu()
	{
		achievementImageSizeX = 64;
		achievementImageSizeY = 64;
		HSText = "GlobalText";
	}

	/// <summary>
	/// Prepares the screen for "local", "global" or "achievements". Any other string leaves HSText
	/// and menuLevel as they were. Clearing windowDataSetup makes the next OnGUI call load that
	/// mode's default tab.
	/// </summary>
	public virtual void InitHighScores(string highScoreType)
	{
		// Only sets the offline flag here; each Setup method recomputes it from the current
		// reachability.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			cannotConnectToTheInternet = true;
		}
		myFBPicture = FBDefaultPicture;
		// Reallocated on every call, so earlier picture entries are dropped and reset to the
		// default picture.
		myPicTexture = new Texture[40];
		resetPictureArray();
		if (highScoreType == "local")
		{
			HSText = "LocalText";
			menuLevel = StartMenuLevel.Local;
		}
		if (highScoreType == "global")
		{
			HSText = "GlobalText";
			menuLevel = StartMenuLevel.Global;
		}
		if (highScoreType == "achievements")
		{
			HSText = "AchievementsText";
			menuLevel = StartMenuLevel.Achievements;
		}
		thisScript = this;
		deltaY = 0;
		hazSkrollin = false;
		fadingToMainMenu = false;
		windowDataSetup = false;
		// Must be copied before initWindowSettings, which multiplies by these factors.
		screenWidthMod = GameControllerScript.screenWidthMod;
		screenHeightMod = GameControllerScript.screenHeightMod;
		if (!windowSettingsInitialized)
		{
			initWindowSettings();
		}
	}

	/// <summary>
	/// Scales the inspector rects and scroll values from 320x480 units to the screen. It also
	/// allocates the 100-entry column arrays so that initArrays has something to clear before the
	/// first Split replaces them.
	/// </summary>
	public virtual void initWindowSettings()
	{
		otherInfoArray1 = new string[100];
		otherInfoArray2 = new string[100];
		otherInfoArray3 = new string[100];
		fontHeightInPixels = 33.4f;
		// 288 is the base tile height. On screens wider than 399 pixels it is scaled, e.g. a
		// height factor of 2 gives 576.
		labelBackgroundHeight = 288;
		if (GameControllerScript.screenWidth > 399)
		{
			labelBackgroundHeight *= screenHeightMod;
		}
		windowRect.x = windowRect.x * screenWidthMod;
		windowRect.y = windowRect.y * screenHeightMod;
		windowRect.width = windowRect.width * screenWidthMod;
		windowRect.height = windowRect.height * screenHeightMod;
		scrollMax *= screenHeightMod;
		scrollMin *= screenHeightMod;
		windowPad *= screenWidthMod;
		GlobalWindowRect.x = GlobalWindowRect.x * screenWidthMod;
		GlobalWindowRect.y = GlobalWindowRect.y * screenHeightMod;
		GlobalWindowRect.width = GlobalWindowRect.width * screenWidthMod;
		GlobalWindowRect.height = GlobalWindowRect.height * screenHeightMod;
		guiRowSize *= screenHeightMod;
		windowSettingsInitialized = true;
		imageMapWidthModifier = 1;
		imageMapHeightModifier = 1;
		// Small screens draw achievement icons at half size. The 64-pixel frame shown at 1/1.25
		// becomes 25.6 instead of 51.2.
		if (GameControllerScript.screenWidth < 400)
		{
			imageMapWidthModifier = 0.5f;
			imageMapHeightModifier = 0.5f;
		}
		coastSpeed = 0.2f;
		touchSpeed = -6;
	}

	/// <summary>
	/// Unity may call this several times per frame, once per GUI event. All layout comes from the
	/// state fields, so repeated calls draw the same thing.
	/// </summary>
	public virtual void OnGUI()
	{
		// A rect 512x512 placed at (-96,-16), scaled, covers the 320x480 base area during the fade
		// out.
		if (fadingToMainMenu)
		{
			GUI.DrawTexture(new Rect(-96 * screenWidthMod, -16 * screenHeightMod, 512 * screenWidthMod, 512 * screenHeightMod), blackBackgroundPicture);
			return;
		}
		if (fadingInFromMainMenu)
		{
			GUI.DrawTexture(new Rect(-96 * screenWidthMod, -16 * screenHeightMod, 512 * screenWidthMod, 512 * screenHeightMod), blackBackgroundPicture);
			return;
		}
		GUI.skin = gSkin;
		// Setting selection alpha to 0 hides the text-selection highlight in the skin.
		Color selectionColor = GUI.skin.settings.selectionColor;
		selectionColor.a = 0f;
		GUI.skin.settings.selectionColor = selectionColor;
		// Picks the large font set for screens wider than 399 pixels. Each style is looked up by
		// name and changed only if the skin defines it.
		if (GameControllerScript.screenWidth > 399)
		{
			GUI.skin.font = HSNamesLarge;
			GUI.skin.button.font = MultiPlayerLarge;
			GUI.skin.label.font = MultiPlayerLarge;
			if (GUI.skin.FindStyle("LabelNormal") != null)
			{
				GUI.skin.FindStyle("LabelNormal").font = HSNamesLarge;
			}
			if (GUI.skin.FindStyle("LabelRight") != null)
			{
				GUI.skin.FindStyle("LabelRight").font = HSNamesLarge;
			}
			if (GUI.skin.FindStyle("LabelRightDates") != null)
			{
				GUI.skin.FindStyle("LabelRightDates").font = HSDatesLarge;
			}
			if (GUI.skin.FindStyle("LabelAchievementsSmall") != null)
			{
				GUI.skin.FindStyle("LabelAchievementsSmall").font = HSSmallLarge;
			}
			if (GUI.skin.FindStyle("LabelDatesSmall") != null)
			{
				GUI.skin.FindStyle("LabelDatesSmall").font = HSDatesLarge;
			}
			if (GUI.skin.FindStyle("ButtonInsideSelected") != null)
			{
				GUI.skin.FindStyle("ButtonInsideSelected").font = MultiPlayerLarge;
			}
			if (GUI.skin.FindStyle("ButtonInsideNormal") != null)
			{
				GUI.skin.FindStyle("ButtonInsideNormal").font = MultiPlayerLarge;
			}
			if (GUI.skin.FindStyle("LabelDarkText") != null)
			{
				GUI.skin.FindStyle("LabelDarkText").font = MultiPlayerLarge;
			}
			if (GUI.skin.FindStyle("LabelCentered") != null)
			{
				GUI.skin.FindStyle("LabelCentered").font = HSNamesLarge;
			}
		}
		else
		{
			GUI.skin.font = HSNames;
			GUI.skin.button.font = MultiPlayer;
			GUI.skin.label.font = MultiPlayer;
			if (GUI.skin.FindStyle("LabelNormal") != null)
			{
				GUI.skin.FindStyle("LabelNormal").font = HSNames;
			}
			if (GUI.skin.FindStyle("LabelRight") != null)
			{
				GUI.skin.FindStyle("LabelRight").font = HSNames;
			}
			if (GUI.skin.FindStyle("LabelRightDates") != null)
			{
				GUI.skin.FindStyle("LabelRightDates").font = HSDates;
			}
			if (GUI.skin.FindStyle("LabelAchievementsSmall") != null)
			{
				GUI.skin.FindStyle("LabelAchievementsSmall").font = HSSmall;
			}
			if (GUI.skin.FindStyle("LabelDatesSmall") != null)
			{
				GUI.skin.FindStyle("LabelDatesSmall").font = HSDates;
			}
			if (GUI.skin.FindStyle("ButtonInsideSelected") != null)
			{
				GUI.skin.FindStyle("ButtonInsideSelected").font = MultiPlayer;
			}
			if (GUI.skin.FindStyle("ButtonInsideNormal") != null)
			{
				GUI.skin.FindStyle("ButtonInsideNormal").font = MultiPlayer;
			}
			if (GUI.skin.FindStyle("LabelDarkText") != null)
			{
				GUI.skin.FindStyle("LabelDarkText").font = MultiPlayer;
			}
			if (GUI.skin.FindStyle("LabelCentered") != null)
			{
				GUI.skin.FindStyle("LabelCentered").font = HSNames;
			}
		}
		GUI.DrawTexture(new Rect(0 * screenWidthMod, 0 * screenHeightMod, 320 * screenWidthMod, 480 * screenHeightMod), startBG);
		// The header is an empty-text button drawn with the style named in HSText, so the header
		// image comes from that style.
		GUI.Button(new Rect(32 * screenWidthMod, 8 * screenHeightMod, 256 * screenWidthMod, 32 * screenHeightMod), string.Empty, HSText);
		// Top-right close button. It plays the click and starts the fade coroutine rather than
		// closing at once.
		if (GUI.Button(new Rect(280 * screenWidthMod, 0 * screenHeightMod, 40 * screenWidthMod, 40 * screenHeightMod), string.Empty, "closeButton"))
		{
			playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
			StartCoroutine(CloseWindow());
		}
		switch (menuLevel)
		{
		case StartMenuLevel.Local:
			if (GUI.Button(new Rect(30 * screenWidthMod, 52 * screenHeightMod, 84 * screenWidthMod, 36 * screenHeightMod), "In Bonus", insideButton1Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupLocalWindow((int)GameControllerScript.GMInTheBonus);
			}
			if (GUI.Button(new Rect(120 * screenWidthMod, 52 * screenHeightMod, 84 * screenWidthMod, 36 * screenHeightMod), "Old School", insideButton2Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupLocalWindow((int)GameControllerScript.GMOldSchool);
			}
			if (GUI.Button(new Rect(210 * screenWidthMod, 52 * screenHeightMod, 84 * screenWidthMod, 36 * screenHeightMod), "3 Pt SO", insideButton3Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupLocalWindow((int)GameControllerScript.GMThreePointShootout);
			}
			// Window id 0 is used for every mode, so only one window callback runs at a time.
			createdWindow = GUI.Window(0, windowRect, new GUI.WindowFunction(this.CreateWindowLocal), string.Empty);
			if (izSkrollin)
			{
				// Maps scrollVector onto the track. Track length = window height minus the
				// 25-pixel thumb; y = top - scrollVector / (scrollMin / track). Example: scrollMin
				// 300, track 200 gives a ratio of 1.5, so scrollVector -150 puts the thumb 100
				// below the top, halfway.
				Vector2 thumbPosition = new Vector2(windowRect.x + windowRect.width - 13 * screenWidthMod, windowRect.y - scrollVector / (scrollMin / (windowRect.height - 25 * screenHeightMod)));
				// Clamps the thumb so elastic overshoot past either bound cannot push it off the
				// track.
				if (thumbPosition.y < scrollMax + windowRect.y)
				{
					thumbPosition.y = scrollMax + windowRect.y;
				}
				if (thumbPosition.y > windowRect.y + windowRect.height - 25 * screenHeightMod)
				{
					thumbPosition.y = windowRect.y + windowRect.height - 25 * screenHeightMod;
				}
				GUI.Button(new Rect(thumbPosition.x, thumbPosition.y, 12f, 25f), string.Empty);
			}
			// On the first GUI call after InitHighScores, loads the default tab, In Bonus here, so
			// the window is not empty.
			if (!windowDataSetup)
			{
				SetupLocalWindow((int)GameControllerScript.GMInTheBonus);
				windowDataSetup = true;
			}
			break;
		case StartMenuLevel.Global:
			// Global mode shows three time-span tabs; the default tab is All Time.
			GUI.Label(new Rect(47 * screenWidthMod, 33 * screenHeightMod, 220 * screenWidthMod, 30 * screenHeightMod), " Global scores are for In the Bonus", "LabelDarkText");
			if (GUI.Button(new Rect(30 * screenWidthMod, 58 * screenHeightMod, 84 * screenWidthMod, 36 * screenHeightMod), "Last 24 Hr", insideButton1Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupGlobalWindowLast24Hours();
			}
			if (GUI.Button(new Rect(120 * screenWidthMod, 58 * screenHeightMod, 84 * screenWidthMod, 36 * screenHeightMod), "Last Week", insideButton2Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupGlobalWindowLastWeek();
			}
			if (GUI.Button(new Rect(210 * screenWidthMod, 58 * screenHeightMod, 84 * screenWidthMod, 36 * screenHeightMod), "All Time", insideButton3Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupGlobalWindowAllTime();
			}
			createdWindow = GUI.Window(0, windowRect, new GUI.WindowFunction(this.CreateWindowGlobal), string.Empty);
			if (izSkrollin)
			{
				Vector2 thumbPosition = new Vector2(windowRect.x + windowRect.width - 13f, windowRect.y - scrollVector / (scrollMin / (windowRect.height - 25 * screenHeightMod)));
				if (thumbPosition.y < scrollMax + windowRect.y)
				{
					thumbPosition.y = scrollMax + windowRect.y;
				}
				if (thumbPosition.y > windowRect.y + windowRect.height - 25 * screenHeightMod)
				{
					thumbPosition.y = windowRect.y + windowRect.height - 25 * screenHeightMod;
				}
				GUI.Button(new Rect(thumbPosition.x, thumbPosition.y, 12f, 25f), string.Empty);
			}
			// The flag is set right after the call, so the setup runs once per InitHighScores and
			// not on every GUI event.
			if (!windowDataSetup)
			{
				SetupGlobalWindowAllTime();
				windowDataSetup = true;
			}
			break;
		case StartMenuLevel.Achievements:
			if (GUI.Button(new Rect(65 * screenWidthMod, 50 * screenHeightMod, 94 * screenWidthMod, 36 * screenHeightMod), "Achievements", insideButton1Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupAchievements();
			}
			if (GUI.Button(new Rect(170 * screenWidthMod, 50 * screenHeightMod, 94 * screenWidthMod, 36 * screenHeightMod), "Stats", insideButton2Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupStatsWindow();
			}
			createdWindow = GUI.Window(0, windowRect, new GUI.WindowFunction(this.CreateWindowAchievements), string.Empty);
			if (izSkrollin)
			{
				Vector2 thumbPosition = new Vector2(windowRect.x + windowRect.width - 13f, windowRect.y - scrollVector / (scrollMin / (windowRect.height - 25 * screenHeightMod)));
				if (thumbPosition.y < scrollMax + windowRect.y)
				{
					thumbPosition.y = scrollMax + windowRect.y;
				}
				if (thumbPosition.y > windowRect.y + windowRect.height - 25 * screenHeightMod)
				{
					thumbPosition.y = windowRect.y + windowRect.height - 25 * screenHeightMod;
				}
				GUI.Button(new Rect(thumbPosition.x, thumbPosition.y, 12f, 25f), string.Empty);
			}
			if (!windowDataSetup)
			{
				SetupAchievements();
				windowDataSetup = true;
			}
			break;
		// Stats shares the two tabs with Achievements but draws the window with
		// CreateWindowLocalStats.
		case StartMenuLevel.Stats:
			if (GUI.Button(new Rect(65 * screenWidthMod, 50 * screenHeightMod, 94 * screenWidthMod, 36 * screenHeightMod), "Achievements", insideButton1Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupAchievements();
			}
			if (GUI.Button(new Rect(170 * screenWidthMod, 50 * screenHeightMod, 94 * screenWidthMod, 36 * screenHeightMod), "Stats", insideButton2Style))
			{
				playAudioClip(ButtonClickAudio, Vector3.zero, SoundFXVolume, false);
				SetupStatsWindow();
			}
			createdWindow = GUI.Window(0, windowRect, new GUI.WindowFunction(this.CreateWindowLocalStats), string.Empty);
			if (izSkrollin)
			{
				Vector2 thumbPosition = new Vector2(windowRect.x + windowRect.width - 13f, windowRect.y - scrollVector / (scrollMin / (windowRect.height - 25 * screenHeightMod)));
				if (thumbPosition.y < scrollMax + windowRect.y)
				{
					thumbPosition.y = scrollMax + windowRect.y;
				}
				if (thumbPosition.y > windowRect.y + windowRect.height - 25 * screenHeightMod)
				{
					thumbPosition.y = windowRect.y + windowRect.height - 25 * screenHeightMod;
				}
				GUI.Button(new Rect(thumbPosition.x, thumbPosition.y, 12f, 25f), string.Empty);
			}
			if (!windowDataSetup)
			{
				SetupStatsWindow();
				windowDataSetup = true;
			}
			break;
		}
	}

	/// <summary>
	/// Sets the fade flag so OnGUI shows only the black cover. After 0.2 s it restores the
	/// background alpha and asks GameController to close the screen. The flag stays set until
	/// InitHighScores clears it.
	/// </summary>
	public virtual IEnumerator CloseWindow()
	{
		fadingToMainMenu = true;
		yield return new WaitForSeconds(0.2f);
		GameControllerScript.restoreBackgroundAlpha(GameControllerScript.DarkBackground);
		GameControllerScript.closeHighScores();
	}

	/// <summary>
	/// Shows local scores for one game-mode id. The value 99 skips the fetch and highlights the
	/// fourth tab instead.
	/// </summary>
	public virtual void SetupLocalWindow(int scoreType)
	{
		initArrays();
		windowTextStr = string.Empty;
		windowTextStr2 = string.Empty;
		windowTextStr3 = string.Empty;
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			cannotConnectToTheInternet = true;
		}
		else
		{
			cannotConnectToTheInternet = false;
		}
		menuLevel = StartMenuLevel.Local;
		// The local fetch returns a ";"-separated list with three fields per row, which
		// ShowResults splits into the column arrays.
		if (scoreType != 99)
		{
			ShowResults(HighScoresScript.RetrieveLocalHighScoresAndroid(scoreType.ToString(), "Local", 3f), "Local", 3f);
			// Runs after ShowResults, so this 130-unit range replaces the 90 that ShowResults sets
			// for local mode.
			scrollMinGlobal = 130 * screenHeightMod;
		}
		hazSkrollin = true;
		scrollMax = scrollMaxGlobal;
		scrollVector = scrollMaxGlobal;
		scrollMin = scrollMinGlobal;
		windowRect = GlobalWindowRect;
		windowStyle = "Globaltext";
		buttonStyle.normal.background = iconVector;
		insideButton1Style = "ButtonInsideNormal";
		insideButton2Style = "ButtonInsideNormal";
		insideButton3Style = "ButtonInsideNormal";
		insideButton4Style = "ButtonInsideNormal";
		// The tab whose game-mode id matches gets the selected style; the others keep the normal
		// style set just above.
		if (scoreType == GameControllerScript.GMInTheBonus)
		{
			insideButton1Style = "ButtonInsideSelected";
		}
		else
		{
			if (scoreType == GameControllerScript.GMOldSchool)
			{
				insideButton2Style = "ButtonInsideSelected";
			}
			else
			{
				if (scoreType == GameControllerScript.GMThreePointShootout)
				{
					insideButton3Style = "ButtonInsideSelected";
				}
				else
				{
					if (scoreType == 99)
					{
						insideButton4Style = "ButtonInsideSelected";
					}
				}
			}
		}
		// The status text depends only on reachability; local scores load either way.
		if (cannotConnectToTheInternet)
		{
			FBStatusText = "No internet connection.";
			return;
		}
		FBStatusText = GlobalWindowRect.ToString();
	}

	/// <summary>
	/// Fills the achievements view from GameController.getAchievements(). The string is split on
	/// ";" into at least five parts: [0] names, [1] points, [3] unlock flags and [4] descriptions,
	/// each split on "~". Fewer than five parts makes the indexing below throw.
	/// </summary>
	public virtual void SetupAchievements()
	{
		initArrays();
		windowTextStr = string.Empty;
		windowTextStr2 = string.Empty;
		windowTextStr3 = string.Empty;
		menuLevel = StartMenuLevel.Achievements;
		labelBackgroundHeight = 288;
		if (GameControllerScript.screenWidth > 399)
		{
			labelBackgroundHeight *= screenHeightMod;
		}
		// Scroll range is (total achievements - 3) rows times row height. Example: 20 achievements
		// at 33.4 gives 17 * 33.4 = 567.8, times the height factor.
		scrollMinGlobal = (float)(GameControllerScript.totalAchievements - 3) * fontHeightInPixels * screenHeightMod;
		menuLevel = StartMenuLevel.Achievements;
		windowStyle = "Globaltext";
		buttonStyle.normal.background = iconVector;
		insideButton1Style = "ButtonInsideSelected";
		insideButton2Style = "ButtonInsideNormal";
		insideButton3Style = "ButtonInsideSelected";
		hazSkrollin = true;
		scrollMax = scrollMaxGlobal;
		scrollVector = scrollMaxGlobal;
		scrollMin = scrollMinGlobal;
		windowRect = GlobalWindowRect;
		string[] achievementParts = null;
		achievementParts = GameControllerScript.getAchievements().Split(new char[]
		{
			";"[0]
		});
		windowTextStr = achievementParts[0];
		windowTextStr2 = achievementParts[1];
		windowTextStr3 = achievementParts[2];
		achievementsArray = new string[100];
		// The array assigned just above is replaced by the Split result, whose length is one more
		// than the number of "~" separators.
		achievementsArray = achievementParts[3].Split(new char[]
		{
			"~"[0]
		});
		otherInfoArray1 = achievementParts[0].Split(new char[]
		{
			"~"[0]
		});
		otherInfoArray2 = achievementParts[1].Split(new char[]
		{
			"~"[0]
		});
		otherInfoArray3 = achievementParts[4].Split(new char[]
		{
			"~"[0]
		});
		achievementImageSizeX = 64;
		achievementImageSizeY = 64;
		float offsetX = 0 * screenHeightMod;
		float offsetY = 0 * screenWidthMod;
		// A 4x8 grid of 64x64 frames. xFrames = 4 and yFrames = 8 give 32 locations.
		textureScale = new Vector2(0.25f, 0.125f);
		xFrames = 1f / textureScale.x;
		yFrames = 1f / textureScale.y;
		int frameCount = (int)(xFrames * yFrames);
		int frameIndex = 0;
		achievementLocArray = new Vector2[frameCount];
		int row = 0;
		// The outer loop steps y by 64 and the inner loop steps x by 64. This makes index = row *
		// 4 + column. offsetX and offsetY are both 0, so they add nothing.
		while (row < yFrames)
		{
			for (int i = 0; i < xFrames; i++)
			{
				// Example: frameIndex 5 is row 1, column 1, which gives (64,64).
				achievementLocArray[frameIndex] = new Vector2(i * achievementImageSizeX + offsetX, row * achievementImageSizeY + offsetY);
				frameIndex++;
			}
			row++;
		}
	}

	/// <summary>
	/// Starts the all-time global view. It clears the columns and shows "Retrieving Data..."
	/// because windowTextStr is empty. ShowResults fills the view when it receives a mode beginning
	/// with "Global". When offline, it shows an error message and never calls the fetch.
	/// </summary>
	public virtual void SetupGlobalWindowAllTime()
	{
		initArrays();
		isLast24 = false;
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			cannotConnectToTheInternet = true;
		}
		else
		{
			cannotConnectToTheInternet = false;
		}
		windowTextStr = string.Empty;
		windowTextStr2 = string.Empty;
		windowTextStr3 = string.Empty;
		windowTextStrMessage = "\r\n Retrieving Data...\r\n";
		menuLevel = StartMenuLevel.Global;
		windowStyle = "Globaltext";
		buttonStyle.normal.background = iconVector;
		insideButton1Style = "ButtonInsideNormal";
		insideButton2Style = "ButtonInsideNormal";
		insideButton3Style = "ButtonInsideSelected";
		hazSkrollin = true;
		scrollMax = scrollMaxGlobal;
		scrollVector = scrollMaxGlobal;
		// Copied before the offline branch, which may shrink the range to two rows for the
		// message.
		scrollMin = scrollMinGlobal;
		windowRect = GlobalWindowRect;
		aConnectionFound = false;
		if (cannotConnectToTheInternet)
		{
			windowTextStrMessage = "\r\n No internet connection found.\r\n \r\n" + "Cannot retrieve high scores.\r\n";
			// The message needs about two rows, so the range is 2 * 33.4 = 66.8 units.
			scrollMinGlobal = 2 * fontHeightInPixels;
			scrollMin = scrollMinGlobal;
			return;
		}
		aConnectionFound = true;
		HighScoresScript.RetrieveGlobalHighScoresAllTime("RollEmHoops", "GlobalAllTime", 3f);
	}

	/// <summary>
	/// Same flow as the all-time view, but it selects the first tab and sets isLast24 so dates are
	/// shown as " hours ago".
	/// </summary>
	public virtual void SetupGlobalWindowLast24Hours()
	{
		initArrays();
		isLast24 = true;
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			cannotConnectToTheInternet = true;
		}
		else
		{
			cannotConnectToTheInternet = false;
		}
		windowTextStr = string.Empty;
		windowTextStr2 = string.Empty;
		windowTextStr3 = string.Empty;
		windowTextStrMessage = "\r\n Retrieving Data...\r\n";
		menuLevel = StartMenuLevel.Global;
		hazSkrollin = true;
		scrollMax = scrollMaxGlobal;
		scrollVector = scrollMaxGlobal;
		scrollMin = scrollMinGlobal;
		windowRect = GlobalWindowRect;
		windowStyle = "Globaltext";
		buttonStyle.normal.background = iconVector;
		insideButton1Style = "ButtonInsideSelected";
		insideButton2Style = "ButtonInsideNormal";
		insideButton3Style = "ButtonInsideNormal";
		aConnectionFound = false;
		if (cannotConnectToTheInternet)
		{
			windowTextStrMessage = "\r\nNo internet connection found.\r\n \r\n" + "Cannot retrieve high scores.\r\n";
			scrollMinGlobal = 2 * fontHeightInPixels;
			scrollMin = scrollMinGlobal;
			return;
		}
		aConnectionFound = true;
		HighScoresScript.RetrieveGlobalHighScoresLast24Hours("RollEmHoops", "GlobalLast24", 3f);
	}

	/// <summary>
	/// Same flow as the all-time view, selecting the middle tab and clearing isLast24.
	/// </summary>
	public virtual void SetupGlobalWindowLastWeek()
	{
		initArrays();
		isLast24 = false;
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			cannotConnectToTheInternet = true;
		}
		else
		{
			cannotConnectToTheInternet = false;
		}
		windowTextStr = string.Empty;
		windowTextStr2 = string.Empty;
		windowTextStr3 = string.Empty;
		windowTextStrMessage = "\r\n Retrieving Data...\r\n";
		menuLevel = StartMenuLevel.Global;
		hazSkrollin = true;
		scrollMax = scrollMaxGlobal;
		scrollVector = scrollMaxGlobal;
		scrollMin = scrollMinGlobal;
		windowRect = GlobalWindowRect;
		windowStyle = "Globaltext";
		buttonStyle.normal.background = iconVector;
		insideButton1Style = "ButtonInsideNormal";
		insideButton2Style = "ButtonInsideSelected";
		insideButton3Style = "ButtonInsideNormal";
		aConnectionFound = false;
		if (cannotConnectToTheInternet)
		{
			windowTextStrMessage = "\r\nNo internet connection found..\r\n \r\n" + "Cannot retrieve high scores.\r\n";
			scrollMinGlobal = 2 * fontHeightInPixels;
			scrollMin = scrollMinGlobal;
			return;
		}
		aConnectionFound = true;
		HighScoresScript.RetrieveGlobalHighScoresLastWeek("RollEmHoops", "GlobalLastWeek", 3f);
	}

	/// <summary>
	/// Builds two parallel multi-line columns from GameController totals. labelsText holds captions
	/// and valuesText holds numbers. Every value line must line up with a label line, so each
	/// section header and each blank separator in labels is matched by an empty line in values.
	/// </summary>
	public virtual void SetupStatsWindow()
	{
		initArrays();
		string labelsText = string.Empty;
		string valuesText = string.Empty;
		string thirdColumnText = "\r\n";
		menuLevel = StartMenuLevel.Stats;
		insideButton1Style = "ButtonInsideNormal";
		insideButton2Style = "ButtonInsideSelected";
		showingStats = true;
		labelsText += "Totals For All Games - In the Bonus";
		labelsText += "\r\n";
		labelsText += "    Games Played";
		labelsText += "\r\n";
		labelsText += "    Score";
		labelsText += "\r\n";
		labelsText += "    Balls";
		labelsText += "\r\n";
		labelsText += "    Baskets Made";
		labelsText += "\r\n";
		labelsText += "    Minutes Played";
		labelsText += "\r\n";
		labelsText += "    Shooting Pct.";
		labelsText += "\r\n";
		labelsText += "\r\n";
		labelsText += "Local Records - In the Bonus";
		labelsText += "\r\n";
		labelsText += "    Highest Score";
		labelsText += "\r\n";
		labelsText += "    Lowest Score";
		labelsText += "\r\n";
		labelsText += "    Most Balls";
		labelsText += "\r\n";
		labelsText += "    Most Baskets Made";
		labelsText += "\r\n";
		labelsText += "    Most Bonuses";
		labelsText += "\r\n";
		labelsText += "    Longest Time (mm:ss)";
		labelsText += "\r\n";
		labelsText += "    Shortest Time (mm:ss)";
		labelsText += "\r\n";
		labelsText += "    Best Shooting Pct.";
		labelsText += "\r\n";
		labelsText += "    Worst Shooting Pct.";
		labelsText += "\r\n";
		labelsText += "\r\n";
		labelsText += "Totals For All Games - Old School";
		labelsText += "\r\n";
		labelsText += "    Games Played";
		labelsText += "\r\n";
		labelsText += "    Score";
		labelsText += "\r\n";
		labelsText += "    Balls";
		labelsText += "\r\n";
		labelsText += "    Baskets Made";
		labelsText += "\r\n";
		labelsText += "    Minutes Played";
		labelsText += "\r\n";
		labelsText += "    Shooting Pct.";
		labelsText += "\r\n";
		labelsText += "\r\n";
		labelsText += "Local Records - Old School";
		labelsText += "\r\n";
		labelsText += "    Highest Score";
		labelsText += "\r\n";
		labelsText += "    Lowest Score";
		labelsText += "\r\n";
		labelsText += "    Most Balls";
		labelsText += "\r\n";
		labelsText += "    Most Baskets Made";
		labelsText += "\r\n";
		labelsText += "    Best Shooting Pct.";
		labelsText += "\r\n";
		labelsText += "    Worst Shooting Pct.";
		labelsText += "\r\n";
		labelsText += "\r\n";
		labelsText += "Totals For All Games - 3 Pt. Shootout";
		labelsText += "\r\n";
		labelsText += "    Games Played";
		labelsText += "\r\n";
		labelsText += "    Score";
		labelsText += "\r\n";
		labelsText += "    Balls";
		labelsText += "\r\n";
		labelsText += "    Baskets Made";
		labelsText += "\r\n";
		labelsText += "    Minutes Played";
		labelsText += "\r\n";
		labelsText += "    Shooting Pct.";
		labelsText += "\r\n";
		labelsText += "\r\n";
		labelsText += "Local Records - 3 Pt. Shootout";
		labelsText += "\r\n";
		labelsText += "    Highest Score";
		labelsText += "\r\n";
		labelsText += "    Lowest Score";
		labelsText += "\r\n";
		labelsText += "    Most Baskets Made";
		labelsText += "\r\n";
		labelsText += "    Best Shooting Pct.";
		labelsText += "\r\n";
		labelsText += "    Worst Shooting Pct.";
		labelsText += "\r\n";
		// This first empty line sits beside the "Totals For All Games" header.
		valuesText += "\r\n";
		valuesText = valuesText + GameControllerScript.TotalGamesPlayedITB + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalScoreForAllGamesITB + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalOverallBallsITB + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalOverallBasketsMadeITB + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalMinutesPlayedITB + "\r\n";
		// The shooting percentage is made rounded / balls * 100, and stays 0 when either count is
		// zero, which avoids dividing by zero. Example: 45 of 110 is 40.9, shown as 41%.
		float shootingPercentage = 0f;
		if (GameControllerScript.TotalOverallBallsITB > 0 && GameControllerScript.TotalOverallBasketsMadeITB > 0)
		{
			shootingPercentage = Mathf.RoundToInt((float)GameControllerScript.TotalOverallBasketsMadeITB / (float)GameControllerScript.TotalOverallBallsITB * 100f);
		}
		valuesText = valuesText + shootingPercentage + "%";
		// Ends the percent line. The next two empty lines match the blank separator and the "Local
		// Records" header in the labels column.
		valuesText += "\r\n";
		valuesText += "\r\n";
		valuesText += "\r\n";
		valuesText = valuesText + GameControllerScript.HighestScoreITB + "\r\n";
		valuesText = valuesText + GameControllerScript.LowestScoreITB + "\r\n";
		valuesText = valuesText + GameControllerScript.MostBallsInOneGameITB + "\r\n";
		valuesText = valuesText + GameControllerScript.MostBasketsMadeITB + "\r\n";
		valuesText = valuesText + GameControllerScript.MostBonusesITB + "\r\n";
		// Stored times are converted to mm:ss for display.
		tempText = FormatForTimeDisplay(GameControllerScript.LongestTimePlayedITB);
		valuesText = valuesText + tempText + "\r\n";
		tempText = FormatForTimeDisplay(GameControllerScript.ShortestTimePlayedITB);
		valuesText = valuesText + tempText + "\r\n";
		valuesText = valuesText + GameControllerScript.BestShootingPercentageITB + "%" + "\r\n";
		valuesText = valuesText + GameControllerScript.WorstShootingPercentageITB + "%" + "\r\n";
		valuesText += "\r\n";
		valuesText += "\r\n";
		valuesText = valuesText + GameControllerScript.TotalGamesPlayedOS + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalScoreForAllGamesOS + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalOverallBallsOS + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalOverallBasketsMadeOS + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalMinutesPlayedOS + "\r\n";
		shootingPercentage = 0f;
		if (GameControllerScript.TotalOverallBallsOS > 0 && GameControllerScript.TotalOverallBasketsMadeOS > 0)
		{
			shootingPercentage = Mathf.RoundToInt((float)GameControllerScript.TotalOverallBasketsMadeOS / (float)GameControllerScript.TotalOverallBallsOS * 100f);
		}
		valuesText = valuesText + shootingPercentage + "%";
		valuesText += "\r\n";
		valuesText += "\r\n";
		valuesText += "\r\n";
		valuesText = valuesText + GameControllerScript.HighestScoreOS + "\r\n";
		valuesText = valuesText + GameControllerScript.LowestScoreOS + "\r\n";
		valuesText = valuesText + GameControllerScript.MostBallsInOneGameOS + "\r\n";
		valuesText = valuesText + GameControllerScript.MostBasketsMadeOS + "\r\n";
		valuesText = valuesText + GameControllerScript.BestShootingPercentageOS + "%" + "\r\n";
		valuesText = valuesText + GameControllerScript.WorstShootingPercentageOS + "%" + "\r\n";
		valuesText += "\r\n";
		valuesText += "\r\n";
		valuesText = valuesText + GameControllerScript.TotalGamesPlayed3Pt + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalScoreForAllGames3Pt + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalOverallBalls3Pt + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalOverallBasketsMade3Pt + "\r\n";
		valuesText = valuesText + GameControllerScript.TotalMinutesPlayed3Pt + "\r\n";
		shootingPercentage = 0f;
		if (GameControllerScript.TotalOverallBalls3Pt > 0 && GameControllerScript.TotalOverallBasketsMade3Pt > 0)
		{
			shootingPercentage = Mathf.RoundToInt((float)GameControllerScript.TotalOverallBasketsMade3Pt / (float)GameControllerScript.TotalOverallBalls3Pt * 100f);
		}
		valuesText = valuesText + shootingPercentage + "%";
		valuesText += "\r\n";
		valuesText += "\r\n";
		valuesText += "\r\n";
		valuesText = valuesText + GameControllerScript.HighestScore3Pt + "\r\n";
		valuesText = valuesText + GameControllerScript.LowestScore3Pt + "\r\n";
		valuesText = valuesText + GameControllerScript.MostBasketsMade3Pt + "\r\n";
		valuesText = valuesText + GameControllerScript.BestShootingPercentage3Pt + "%" + "\r\n";
		valuesText = valuesText + GameControllerScript.WorstShootingPercentage3Pt + "%" + "\r\n";
		windowText = labelsText;
		// Fixed scroll range of 550 units, scaled, for the long stats list.
		scrollMinGlobal = 550 * screenHeightMod;
		scrollMin = scrollMinGlobal;
		// CreateWindowLocalStats draws these as three full-height labels. The third column holds
		// only a line break.
		windowTextStr = labelsText;
		windowTextStr2 = valuesText;
		windowTextStr3 = thirdColumnText;
	}

	/// <summary>
	/// Blanks every entry but keeps the array lengths. Rows from a previous view then disappear
	/// from the score windows, which skip empty names. The arrays must already exist, from
	/// initWindowSettings or an earlier Split.
	/// </summary>
	public virtual void initArrays()
	{
		for (int i = 0; i < otherInfoArray1.Length; i++)
		{
			otherInfoArray1[i] = string.Empty;
		}
		for (int i = 0; i < otherInfoArray2.Length; i++)
		{
			otherInfoArray2[i] = string.Empty;
		}
		for (int i = 0; i < otherInfoArray3.Length; i++)
		{
			otherInfoArray3[i] = string.Empty;
		}
	}

	/// <summary>
	/// Turns seconds into "mm:ss". Example: 125.6 rounds to 126, which is 2 min 6 s and gives
	/// "02:06". Minutes are not capped, so 6000 s gives "100:00".
	/// </summary>
	public virtual string FormatForTimeDisplay(float timeStr)
	{
		string result;
		// Exactly zero returns "00:00" directly.
		if (timeStr == 0f)
		{
			result = "00:00";
		}
		else
		{
			string secondsText = null;
			string minutesText = null;
			int totalSeconds = (int)Mathf.Round(timeStr);
			int minutes = totalSeconds / 60;
			// The remainder after whole minutes, kept in 0..59 for non-negative input.
			int seconds = totalSeconds - minutes * 60;
			minutesText = minutes.ToString();
			if (minutes.ToString().Length == 0)
			{
				minutesText = "00";
			}
			// Single digits get a leading zero, so 5 becomes "05".
			if (minutes.ToString().Length == 1)
			{
				minutesText = "0" + minutes;
			}
			secondsText = seconds.ToString();
			if (seconds.ToString().Length == 0)
			{
				secondsText = "00";
			}
			if (seconds.ToString().Length == 1)
			{
				secondsText = "0" + seconds;
			}
			result = minutesText + ":" + secondsText;
		}
		return result;
	}

	public virtual void ShowFriendCount(string count)
	{
		windowFriendStr = count + " Facebook friends";
	}

	/// <summary>
	/// Parses a ";"-separated flat list into columns, taking noOfFields values per row (name,
	/// score, date). Example: "Ann;120;3;Bob;95;5;" splits into 7 parts with an empty last one. The
	/// loop reads rows at indices 0 and 3 and gives namesText "Ann~Bob~" and rowCount 2.
	/// </summary>
	public virtual void ShowResults(string resultsString, string hsMode, float noOfFields)
	{
		string namesText = string.Empty;
		string scoresText = string.Empty;
		string datesText = string.Empty;
		float rowCount = 0f;
		string[] fields = resultsString.Split(new char[]
		{
			";"[0]
		});
		bool messageShown = false;
		// Input of five characters or fewer counts as no records. Longer input that starts with
		// "Error" is shown as the message instead of being parsed.
		if (resultsString.Length > 5)
		{
			if (resultsString.Substring(0, 5) == "Error")
			{
				windowTextStrMessage = resultsString;
				messageShown = true;
			}
		}
		else
		{
			windowTextStrMessage = "No records found.";
			messageShown = true;
		}
		if (!messageShown)
		{
			// Any mode beginning with "Global", such as "GlobalAllTime", is parsed here and then
			// normalized to "Global" for the checks below.
			if (hsMode.Length > 5 && hsMode.Substring(0, 6) == "Global")
			{
				// Stopping at Length - 1 skips the empty part left by the trailing ";". The inner
				// increments let one pass consume a whole row.
				for (int i = 0; i < fields.Length - 1; i++)
				{
					namesText = namesText + fields[i] + "~";
					if (noOfFields > 1f)
					{
						i++;
						scoresText = scoresText + fields[i] + "~";
					}
					if (noOfFields > 2f)
					{
						i++;
						datesText = datesText + fields[i] + "~";
					}
					rowCount += 1f;
				}
				hsMode = "Global";
			}
			if (hsMode == "Local")
			{
				for (int i = 0; i < fields.Length - 1; i++)
				{
					namesText = namesText + fields[i] + "~";
					if (noOfFields > 1f)
					{
						i++;
						scoresText = scoresText + fields[i] + "~";
					}
					if (noOfFields > 2f)
					{
						i++;
						datesText = datesText + fields[i] + "~";
					}
					// A local row counts only if its last field read, the date when there are
					// three fields, is longer than 2 characters.
					if (fields[i].Length > 2)
					{
						rowCount += 1f;
					}
				}
			}
		}
		if (rowCount == 0f && !messageShown)
		{
			windowTextStrMessage = "No records found.";
		}
		if (hsMode.Length > 5 && hsMode.Substring(0, 6) == "Global")
		{
			// Scroll range equals rows times row height. Example: 10 rows at 33.4 gives 334, times
			// the height factor.
			scrollMinGlobal = rowCount * fontHeightInPixels * screenHeightMod;
			scrollMin = scrollMinGlobal;
			// Results are copied into the shared arrays only while the user is still on that
			// level, so a late reply does not overwrite another tab. The scroll range above is
			// still updated.
			if (menuLevel == StartMenuLevel.Global)
			{
				windowTextStr = namesText;
				otherInfoArray1 = namesText.Split(new char[]
				{
					"~"[0]
				});
				otherInfoArray2 = scoresText.Split(new char[]
				{
					"~"[0]
				});
				otherInfoArray3 = datesText.Split(new char[]
				{
					"~"[0]
				});
			}
		}
		if (hsMode == "Local")
		{
			showingStats = false;
			scrollMinGlobal = 90 * screenHeightMod;
			scrollMin = scrollMinGlobal;
			if (menuLevel == StartMenuLevel.Local)
			{
				windowTextStr = namesText;
				otherInfoArray1 = namesText.Split(new char[]
				{
					"~"[0]
				});
				otherInfoArray2 = scoresText.Split(new char[]
				{
					"~"[0]
				});
				otherInfoArray3 = datesText.Split(new char[]
				{
					"~"[0]
				});
			}
		}
	}

	/// <summary>
	/// Fills every slot with the default picture. myPicTexture must already be allocated, as
	/// InitHighScores does.
	/// </summary>
	public virtual void resetPictureArray()
	{
		for (int i = 0; i < myPicTexture.Length; i++)
		{
			myPicTexture[i] = FBDefaultPicture;
		}
	}

	/// <summary>
	/// Window callback for global scores. The group is offset by scrollVector, so the whole list
	/// moves, and it is scrollMin taller than the window so overflow rows stay inside it.
	/// </summary>
	public virtual void CreateWindowGlobal(int windowID)
	{
		labelBackgroundHeight = 288 * screenHeightMod;
		Debug.Log("scrollVector" + scrollVector + "windowRect" + windowRect);
		GUI.BeginGroup(new Rect(windowPad, scrollVector, windowRect.width - windowPad * 2f, windowRect.height + scrollMin));
		float backgroundTop = 2 * screenHeightMod;
		GUI.Label(new Rect(0f, backgroundTop, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackground");
		// Stacks 13 background tiles in all, one above and twelve here, each labelBackgroundHeight
		// tall.
		for (int i = 1; i < 13; i++)
		{
			GUI.Label(new Rect(0f, backgroundTop + labelBackgroundHeight * i, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackground");
		}
		// An empty windowTextStr means no parsed names, so the status message is shown instead.
		if (windowTextStr == string.Empty)
		{
			GUI.Label(new Rect(-14 * screenWidthMod, -29 * screenHeightMod, windowRect.width, windowRect.height), windowTextStrMessage, "LabelCentered");
		}
		float dateTop = 18 * screenHeightMod;
		float nameTop = 4 * screenHeightMod;
		string rankText = null;
		int rankLength = 0;
		// Rows are 36 units apart, scaled. Empty names, including the one left after the trailing
		// "~", are skipped, but they still keep their slot and rank number.
		for (int i = 0; i < otherInfoArray1.Length; i++)
		{
			if (!(otherInfoArray1[i] == string.Empty))
			{
				rankText = (i + 1).ToString();
				rankLength = rankText.Length;
				// "1. " and "10." have the same length, so names stay aligned for ranks 1 to 99.
				if (rankLength == 1)
				{
					rankText += ". ";
				}
				if (rankLength > 1)
				{
					rankText += ".";
				}
				GUI.Label(new Rect(4 * screenWidthMod, nameTop + i * 36 * screenHeightMod, 150 * screenWidthMod, 30 * screenHeightMod), rankText + otherInfoArray1[i], "LabelNormal");
				GUI.Label(new Rect(123 * screenWidthMod, nameTop + i * 36 * screenHeightMod, 150 * screenWidthMod, 30 * screenHeightMod), otherInfoArray2[i], "LabelRight");
				string dateText = otherInfoArray3[i];
				if (isLast24)
				{
					dateText += " hours ago";
				}
				GUI.Label(new Rect(123 * screenWidthMod, dateTop + i * 36 * screenHeightMod, 150 * screenWidthMod, 30 * screenHeightMod), dateText, "LabelDatesSmall");
			}
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Draws each column as one multi-line label instead of placing rows one by one. It reads the
	/// window text strings rather than the column arrays.
	/// </summary>
	public virtual void CreateWindowGlobalOld(int windowID)
	{
		labelBackgroundHeight = 288 * screenHeightMod;
		GUI.BeginGroup(new Rect(windowPad, scrollVector, windowRect.width - windowPad * 2f, windowRect.height + scrollMin));
		float backgroundTop = 4 * screenHeightMod;
		GUI.Label(new Rect(0f, backgroundTop, windowRect.width - 20 * screenWidthMod, labelBackgroundHeight), string.Empty, "LabelBackground");
		for (int i = 1; i < 13; i++)
		{
			GUI.Label(new Rect(0f, backgroundTop + labelBackgroundHeight * i, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackground");
		}
		if (windowTextStr == string.Empty)
		{
			GUI.Label(new Rect(-14 * screenWidthMod, -29 * screenHeightMod, windowRect.width, windowRect.height), windowTextStrMessage, "LabelCentered");
		}
		GUI.Label(new Rect(4 * screenWidthMod, 4 * screenHeightMod, windowRect.width, windowRect.height + scrollMin + 30 * screenHeightMod), windowTextStr, "LabelNormal");
		GUI.Label(new Rect(-26 * screenWidthMod, 4 * screenHeightMod, windowRect.width, windowRect.height + scrollMin + 30 * screenHeightMod), windowTextStr2, "LabelRight");
		GUI.Label(new Rect(-26 * screenWidthMod, 18 * screenHeightMod, windowRect.width, windowRect.height + scrollMin + 30 * screenHeightMod), windowTextStr3, "LabelDatesSmall");
		GUI.EndGroup();
	}

	/// <summary>
	/// Window callback for achievements. Each row shows an icon, the name, points with " pts", and
	/// the description. The loop runs to otherInfoArray1.Length - 1, so achievementsArray and the
	/// other columns need at least that many entries.
	/// </summary>
	public virtual void CreateWindowAchievements(int windowID)
	{
		GUI.BeginGroup(new Rect(windowPad, scrollVector, windowRect.width - windowPad * 2f, windowRect.height + scrollMin));
		float backgroundTop = 3 * screenHeightMod;
		GUI.Label(new Rect(0f, backgroundTop, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackground");
		for (int i = 1; i < 6; i++)
		{
			GUI.Label(new Rect(0f, backgroundTop + labelBackgroundHeight * i, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackground");
		}
		if (windowTextStr == string.Empty)
		{
			GUI.Label(new Rect(-14 * screenWidthMod, 4f, windowRect.width, windowRect.height), windowTextStrMessage, "LabelCentered");
		}
		float iconX = 2f;
		float iconY = 4 * screenHeightMod;
		float descriptionTop = 12 * screenHeightMod;
		float nameTop = 4 * screenHeightMod;
		for (int i = 0; i < otherInfoArray1.Length - 1; i++)
		{
			GUI.Label(new Rect(60 * screenWidthMod, descriptionTop + i * 36 * screenHeightMod, windowRect.width, 30 * screenHeightMod), otherInfoArray3[i], "LabelAchievementsSmall");
			GUI.Label(new Rect(38 * screenWidthMod, nameTop + i * 36 * screenHeightMod, 150 * screenWidthMod, 30 * screenHeightMod), otherInfoArray1[i], "LabelNormal");
			GUI.Label(new Rect(123 * screenWidthMod, nameTop + i * 36 * screenHeightMod, 150 * screenWidthMod, 30 * screenHeightMod), otherInfoArray2[i] + " pts", "LabelRight");
			// An unlocked achievement shows its own atlas frame i. A locked one shows frame 31,
			// the last frame, so i must stay below 32.
			if (achievementsArray[i] == "1")
			{
				// The group is one scaled frame in size and clips the atlas. Drawing the atlas at
				// minus the frame's corner puts that frame at the group origin. Example: frame 5
				// at (64,64) is drawn at (-51.2,-51.2) at full scale.
				GUI.BeginGroup(new Rect(iconX, iconY, achievementImageSizeX / 1.25f * imageMapWidthModifier, achievementImageSizeY / 1.25f * imageMapHeightModifier));
				GUI.DrawTexture(new Rect(-achievementLocArray[i].x / 1.25f * imageMapWidthModifier, -achievementLocArray[i].y / 1.25f * imageMapHeightModifier, theAchievementMap.width / 1.25f * imageMapWidthModifier, theAchievementMap.height / 1.25f * imageMapHeightModifier), theAchievementMap, ScaleMode.ScaleToFit, true);
				GUI.EndGroup();
			}
			else
			{
				GUI.BeginGroup(new Rect(iconX, iconY, achievementImageSizeX / 1.25f * imageMapWidthModifier, achievementImageSizeY / 1.25f * imageMapHeightModifier));
				GUI.DrawTexture(new Rect(-achievementLocArray[31].x / 1.25f * imageMapWidthModifier, -achievementLocArray[31].y / 1.25f * imageMapHeightModifier, theAchievementMap.width / 1.25f * imageMapWidthModifier, theAchievementMap.height / 1.25f * imageMapHeightModifier), theAchievementMap, ScaleMode.ScaleToFit, true);
				GUI.EndGroup();
			}
			iconY += 36 * screenHeightMod;
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// The u and v values are pixel coordinates in the texture, not 0..1. A group sized (u2-u1) by
	/// (v2-v1) at (x,y) shows only that sub-rectangle of the texture, which is drawn as a button.
	/// </summary>
	public virtual void DrawTextureClipped(Texture2D textureToDraw, float u1, float v1, float u2, float v2, float x, float y)
	{
		float width = u2 - u1;
		float height = v2 - v1;
		GUI.BeginGroup(new Rect(x, y, width, height));
		GUI.Button(new Rect(-u1, -v1, textureToDraw.width, textureToDraw.height), textureToDraw);
		GUI.EndGroup();
	}

	/// <summary>
	/// Window callback for local scores. It uses the same row layout as CreateWindowGlobal, but
	/// with only two background tiles and no status message label.
	/// </summary>
	public virtual void CreateWindowLocal(int windowID)
	{
		labelBackgroundHeight = 288 * screenHeightMod;
		GUI.BeginGroup(new Rect(windowPad, scrollVector, windowRect.width - windowPad * 2f, windowRect.height + scrollMin));
		float backgroundTop = 2 * screenHeightMod;
		GUI.Label(new Rect(0f, backgroundTop, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackground");
		for (int i = 1; i < 2; i++)
		{
			GUI.Label(new Rect(0f, backgroundTop + labelBackgroundHeight * i, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackground");
		}
		float dateTop = 18 * screenHeightMod;
		float nameTop = 4 * screenHeightMod;
		string rankText = null;
		int rankLength = 0;
		for (int i = 0; i < otherInfoArray1.Length; i++)
		{
			if (!(otherInfoArray1[i] == string.Empty))
			{
				rankText = (i + 1).ToString();
				rankLength = rankText.Length;
				if (rankLength == 1)
				{
					rankText += ". ";
				}
				if (rankLength > 1)
				{
					rankText += ".";
				}
				GUI.Label(new Rect(4 * screenWidthMod, nameTop + i * 36 * screenHeightMod, 150 * screenWidthMod, 30 * screenHeightMod), rankText + otherInfoArray1[i], "LabelNormal");
				GUI.Label(new Rect(123 * screenWidthMod, nameTop + i * 36 * screenHeightMod, 150 * screenWidthMod, 30 * screenHeightMod), otherInfoArray2[i], "LabelRight");
				GUI.Label(new Rect(123 * screenWidthMod, dateTop + i * 36 * screenHeightMod, 150 * screenWidthMod, 30 * screenHeightMod), otherInfoArray3[i], "LabelDatesSmall");
			}
		}
		GUI.EndGroup();
	}

	/// <summary>
	/// Window callback for the stats page. Eight 120-unit tiles starting at -12 cover about 960
	/// scaled units. The values and third columns are right-aligned labels at the same position.
	/// </summary>
	public virtual void CreateWindowLocalStats(int windowID)
	{
		labelBackgroundHeight = 120 * screenHeightMod;
		GUI.BeginGroup(new Rect(windowPad, scrollVector, windowRect.width - windowPad * 2f, windowRect.height + scrollMin));
		float backgroundTop = -12 * screenHeightMod;
		GUI.Label(new Rect(0f, backgroundTop, windowRect.width, labelBackgroundHeight), string.Empty, "LabelBackground");
		for (int i = 1; i < 8; i++)
		{
			GUI.Label(new Rect(0f, backgroundTop + labelBackgroundHeight * i, windowRect.width, labelBackgroundHeight), string.Empty, "LabelBackground");
		}
		GUI.Label(new Rect(4 * screenWidthMod, 3 * screenHeightMod, windowRect.width, windowRect.height + scrollMin + 30 * screenHeightMod), windowTextStr, "LabelNormal");
		GUI.Label(new Rect(-26 * screenWidthMod, 3 * screenHeightMod, windowRect.width, windowRect.height + scrollMin + 30 * screenHeightMod), windowTextStr2, "LabelRight");
		GUI.Label(new Rect(-26 * screenWidthMod, 3 * screenHeightMod, windowRect.width, windowRect.height + scrollMin + 30 * screenHeightMod), windowTextStr3, "LabelRightDates");
		GUI.EndGroup();
	}

	/// <summary>
	/// Runs scroll physics once per frame while hazSkrollin is set. Only the first touch is read.
	/// </summary>
	public virtual void Update()
	{
		if (hazSkrollin)
		{
			float previousScrollVector = scrollVector;
			// Resistance is 1 inside the bounds. Past a bound it falls linearly to 0 across
			// scrollMargin. Example: scrollMax 0, margin 50 and scrollVector 25 give 0.5.
			resistance = 1f;
			marginPressure = 0f;
			if (scrollVector >= scrollMax)
			{
				resistance = Mathf.Lerp(1f, 0f, Mathf.Abs((Mathf.Abs(scrollVector) - scrollMax) / scrollMargin));
				// The pull grows as resistance falls and always points back toward the range:
				// negative past the top, positive past the bottom.
				marginPressure = -((1f - resistance) * marginSpringiness * Time.deltaTime);
			}
			if (scrollVector <= -scrollMin)
			{
				resistance = Mathf.Lerp(1f, 0f, Mathf.Abs((Mathf.Abs(scrollVector) - scrollMin) / scrollMargin));
				marginPressure = (1f - resistance) * marginSpringiness * Time.deltaTime;
			}
			if (Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Moved)
				{
					deltaY = touch.deltaPosition.y * touchSpeed * resistance;
					// Each drag step is damped by resistance and clamped to the bounds widened by
					// scrollMargin. startTime marks the drag so coasting can measure time since
					// release.
					scrollVector = Mathf.Clamp(scrollVector + deltaY, -(scrollMin + scrollMargin), scrollMax + scrollMargin);
					startTime = Time.time;
				}
			}
			if (Input.touchCount < 1)
			{
				// After release, deltaY is blended toward 0 with a weight that grows with time
				// since the last drag. With coastSpeed 0.2 the weight reaches 1 after 5 s, and
				// compounding each frame stops it sooner.
				deltaY = Mathf.Lerp(deltaY, 0f, (Time.time - startTime) * coastSpeed) * resistance;
				// The spring is added after the clamp, so it can ease the list back from the
				// overshoot band.
				scrollVector = Mathf.Clamp(scrollVector + deltaY, -(scrollMin + scrollMargin), scrollMax + scrollMargin) + marginPressure;
			}
			// Reports scrolling while a finger is down or the list moved more than 0.01 this
			// frame. Otherwise it clears the flag once the list settles.
			if (Input.touchCount > 0 || !(Mathf.Abs(previousScrollVector - scrollVector) <= 0.01f))
			{
				izSkrollin = true;
				return;
			}
			izSkrollin = false;
		}
	}

	/// <summary>
	/// Plays a clip on a new GameObject at the given position. A non-looping source is destroyed
	/// one second after the clip's length. A looping source is left alive, and the returned
	/// AudioSource is the only handle to stop it.
	/// </summary>
	public virtual AudioSource playAudioClip(AudioClip clip, Vector3 position, float volume, bool loop)
	{
		GameObject gameObject = new GameObject("One Shot Audio");
		gameObject.transform.position = position;
		AudioSource popObject = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		popObject.clip = clip;
		popObject.loop = loop;
		popObject.volume = volume;
		popObject.Play();
		if (!loop)
		{
			Destroy(gameObject, clip.length + 1);
		}
		return popObject;
	}

	/// <summary>
	/// After 0.8 s it clears fadingInFromMainMenu, so OnGUI stops drawing the black cover and shows
	/// the menu.
	/// </summary>
	public virtual IEnumerator waitForFadeIn()
	{
		yield return new WaitForSeconds(0.8f);
		fadingInFromMainMenu = false;
	}
}
