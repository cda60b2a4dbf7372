/*
 * Runs a scrollable Unity immediate-mode GUI prize screen that lists either the full prize
 * catalogue or the player's owned prizes, and lets the player buy, sell or use a prize.
 * GameController supplies the data as delimited strings, and loadPrizes splits them into parallel
 * string arrays indexed by prize number. Update turns touch drags into a springy offset,
 * scrollVector, and OnGUI passes that offset into a window whose callback is picked by DisplayMode
 * and draws a three-column grid of cells cut from one texture atlas. initPrizes must run before
 * the screen is shown, and OnGUI then calls setupPrizes once to build the atlas offsets and load
 * the data. Tapping a cell starts showPrize, which opens a detail overlay once the touch ends;
 * buying and selling go through GameController, and the ticket total is then animated by a
 * coroutine.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PrizesMenu : MonoBehaviour
{
    private bool debugging;
    public GUISkin gSkin;
    private string windowText;
    public Texture2D iconVector;
    public Texture2D prizesBG;
    public Texture2D lootBG;
    public Color theBackgroundColor;
    public string HSText = "PrizesText";
    public Texture2D FBFavicon;
    /// <summary>
    /// Strength of the pull back into range when scrollVector is past either bound; Update
    /// multiplies it by (1 - resistance) and Time.deltaTime, so the pull grows as the drag goes
    /// further past the end.
    /// </summary>
    public float marginSpringiness;
    /// <summary>
    /// Converts a finger's per-frame vertical movement into scroll distance. initWindowSettings
    /// overwrites it with -6, so a finger moving up by 5 pixels moves scrollVector down by 30.
    /// </summary>
    public float touchSpeed;
    /// <summary>
    /// Rate at which the last drag step dies away after release; initWindowSettings fixes it at
    /// 0.2.
    /// </summary>
    public float coastSpeed;
    /// <summary>
    /// Distance the content may be dragged past either end, and also the distance over which
    /// resistance falls from 1 to 0.
    /// </summary>
    public float scrollMargin;
    /// <summary>
    /// Vertical offset of the grid group inside the window. The normal range is -scrollMin to
    /// scrollMax, and Update lets it overshoot either end by up to scrollMargin.
    /// </summary>
    public float scrollVector;
    /// <summary>
    /// Positive size of the downward scroll range, so scrollVector stops near -scrollMin;
    /// loadPrizes and loadPrizePacks recompute it from the number of rows.
    /// </summary>
    public float scrollMin;
    public float scrollMax;
    /// <summary>
    /// Drag damping: 1 inside the range, falling linearly to 0 as the overshoot reaches
    /// scrollMargin.
    /// </summary>
    private float resistance;
    /// <summary>
    /// Per-frame spring offset that Update adds after clamping; it is zero unless scrollVector is
    /// past a bound.
    /// </summary>
    private float marginPressure;
    /// <summary>
    /// Last per-frame scroll step. It is kept between frames so the list keeps coasting after the
    /// finger lifts.
    /// </summary>
    private float deltaY;
    /// <summary>
    /// Time.time of the most recent drag movement; the coasting decay is measured from this moment.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Master switch for all scroll handling in Update; initPrizes clears it and setupPrizes sets
    /// it.
    /// </summary>
    private bool hazSkrollin;
    /// <summary>
    /// True only while a finger is on the screen; OnGUI draws the scroll thumb only then.
    /// </summary>
    private bool izSkrollin;
    private float scrollMaxButtons;
    public float scrollMinButtons;
    public float windowPad;
    public Rect buttonsWindowRect;
    private Rect createdWindow;
    /// <summary>
    /// Scaled once in initWindowSettings, then replaced by the scaled GlobalWindowRect in
    /// setupPrizes.
    /// </summary>
    private Rect windowRect;
    private string windowStyle;
    private StartMenuLevel menuLevel;
    public TextAsset GlobalTextAsset;
    private string GlobalText;
    /// <summary>
    /// setupPrizes copies this into both scrollMax and scrollVector, so each opening starts at the
    /// top bound.
    /// </summary>
    private float scrollMaxGlobal;
    public float scrollMinGlobal;
    /// <summary>
    /// Written in 320-by-480 layout units and scaled in place once by initWindowSettings.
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
    /// OnGUI overwrites this with 35.6 on every call; setupPrizes and showResults use it as a row
    /// height when sizing the scroll range.
    /// </summary>
    public float fontHeightInPixels = 17.8f;
    /// <summary>
    /// Style names for the overlay buttons; setupPrizes replaces these defaults.
    /// </summary>
    public string insideButton1Style = "Button";
    public string insideButton2Style = "Button";
    public string insideButton3Style = "Button";
    public string insideButton4Style = "Button";
    public AudioClip ButtonClickAudio;
    public float SoundFXVolume = 8f;
    public float guiRowSize = 270f;
    public Texture FBDefaultPicture;
    public Texture[] myPicTexture;
    public float totRecs;
    public Texture myFBPicture;
    public Texture blackBackgroundPicture;
    public bool aConnectionFound;
    public string FBStatusText;
    /// <summary>
    /// False after initPrizes; OnGUI then runs setupPrizes once and sets this flag.
    /// </summary>
    public bool windowDataSetup;
    public bool cannotConnectToTheInternet;
    public bool fadingToMainMenu;
    public bool fadingInFromMainMenu;
    public GameController GameControllerScript;
    public bool showingStats;
    public string tempText;
    /// <summary>
    /// Copied from GameController in initPrizes; every layout coordinate, written for a 320-by-480
    /// screen, is multiplied by these factors.
    /// </summary>
    public float screenWidthMod;
    public float screenHeightMod;
    public Font HSNamesLarge;
    public Font MultiPlayerLarge;
    public Font HSSmallLarge;
    public Font HSDatesLarge;
    public Font PrizeNameLarge;
    public Font PrizeDescLarge;
    public Font LabelPrizeName;
    public Font TotalTicketsLarge;
    public Font TotalTicketsLootLarge;
    public Font HSNames;
    public Font MultiPlayer;
    public Font HSSmall;
    public Font HSDates;
    public Font PrizeName;
    public Font PrizeDesc;
    public Font LabelPrizeNameSmall;
    public Font TotalTickets;
    public Font TotalTicketsLoot;
    /// <summary>
    /// Guards initWindowSettings, because that method scales rectangles and scroll bounds in place;
    /// running it a second time would apply the scale twice.
    /// </summary>
    public bool windowSettingsInitialized;
    public float labelBackgroundHeight;
    /// <summary>
    /// Prize atlas; setupPrizes treats it as an 8-by-8 grid of 128-pixel cells.
    /// </summary>
    public Texture2D thePrizeMap;
    /// <summary>
    /// Prize-pack atlas; setupPrizes treats it as a 2-by-2 grid of 256-by-128 cells.
    /// </summary>
    public Texture2D thePrizePackMap;
    /// <summary>
    /// These parallel arrays share one index, the prize number, and loadPrizes fills them from
    /// '~'-separated lists. Values stay as strings and are compared with text such as "0" and "1".
    /// </summary>
    public string[] prizeNameArray;
    public string[] prizeDescArray;
    public string[] prizeCustomPrizeTypeArray;
    public string[] prizeAdditionalInfoArray;
    public string[] prizeTicketsToBuyArray;
    public string[] prizeCanBuyArray;
    public string[] prizeCanSellArray;
    public string[] prizeQuantityOwned;
    /// <summary>
    /// True while the single-prize overlay is open. Update freezes scrolling and the grid cells
    /// stop acting as buttons while it is set.
    /// </summary>
    public bool showingPrize;
    /// <summary>
    /// Second step of a buy or sell: the overlay shows Yes and No instead of the first choice of
    /// buttons.
    /// </summary>
    public bool confirmAction;
    /// <summary>
    /// Shows the radio list for choosing how an owned ball is used.
    /// </summary>
    public bool showUseBallSelection;
    public bool contactingAppStore;
    /// <summary>
    /// Prize number shown in the overlay; showPrize sets it.
    /// </summary>
    public int prizeSubscript;
    public string prizeImageInfo;
    public string[] prizeInfoForDisplay;
    /// <summary>
    /// Set on the first frame a finger is down and cleared on release; showPrize waits while it is
    /// set.
    /// </summary>
    public bool touchStarted;
    public float touchStartTime;
    public float touchMag;
    public Vector2 touchStartPos;
    public Vector2 lastTouchPos;
    /// <summary>
    /// Set by Update when a touch ends after moving less than 10 * screenHeightMod vertically;
    /// showPrize opens the overlay only if it is set.
    /// </summary>
    public bool didTap;
    public string tempTicketCount;
    /// <summary>
    /// Text shown for the ticket total while isTotallingTickets is set, so the counting coroutines
    /// can animate it.
    /// </summary>
    public string GameOverTotalTicketsAllTime;
    public bool isTotallingTickets;
    public string buyInAppMessage;
    /// <summary>
    /// Switches the overlay text to the purchase confirmation; the owned view reuses it to show
    /// "Item sold!".
    /// </summary>
    public bool showItemPurchased;
    /// <summary>
    /// Values for DisplayMode. OnGUI uses the catalogue window only for ShowAllPrizes and the
    /// owned-items window for every other value.
    /// </summary>
    public int ShowPurchasedOnly = 1;
    public int ShowAllPrizes = 2;
    public int ShowPrizePacks = 3;
    public int DisplayMode;
    private Vector2 textureScale;
    private float totalFramesInTexture;
    /// <summary>
    /// Highest prize number drawn. The catalogue loops over indices 2 to 45 and the owned view over
    /// 0 to 45, so the arrays loaded from GameController need at least 46 entries.
    /// </summary>
    private int totalPrizes = 45;
    private string textureFrameLocations;
    /// <summary>
    /// Top-left pixel of each atlas cell in row-major order, built by setupPrizes.
    /// </summary>
    private Vector2[] prizeTextureLocArray;
    private string[] animArray;
    private float xFrames;
    private float yFrames;
    public int prizeImageSizeX = 64;
    public int prizeImageSizeY = 64;
    private Vector2[] prizePackTextureLocArray;
    public int prizePackImageSizeX = 64;
    public int prizePackImageSizeY = 64;
    public int startingXPixelPos;
    public int startingYPixelPos;
    public string[] info;
    public string thePrizes;
    /// <summary>
    /// Field positions inside one '~'-split entry of GameController.Prizes: quantity, custom type,
    /// additional info (the ball-use code) and the in-use flag.
    /// </summary>
    private int currentPrizeQuantity;
    private int currentPrizeCustomPrizeType = 1;
    private int currentPrizeAdditionalInfo = 2;
    private int currentPrizeInUse = 3;
    /// <summary>
    /// Prize numbers by name. The owned view reads prizeMachineNormal (0) and prizeBallNormal (1)
    /// to keep the share button off those two.
    /// </summary>
    private int prizeMachineNormal;
    private int prizeBallNormal = 1;
    private int prizeChineseYoYo = 2;
    private int prizeRainbowBall = 3;
    private int prizeLCDNecklace = 4;
    private int prizeLCDRing = 5;
    private int prizeWhoopeeCushion = 6;
    private int prizeHandBuzzer = 7;
    private int prizeWoodYoYo = 8;
    private int prizeCowBall = 9;
    private int prizeMachineOnTheFarm = 10;
    private int prizeExtra10 = 11;
    private int prizeDisguise = 12;
    private int prizeVampireTeeth = 13;
    private int prizeBombBall = 14;
    private int prizeCutFinger = 15;
    private int prizeSpringEyes = 16;
    private int prizeMP3Player = 17;
    private int prizeJugglingBalls = 18;
    private int prizeSmileyBall = 19;
    private int prizeBlowout = 20;
    private int prizeSpiritBall = 21;
    private int prizeMachineGraveyard = 22;
    private int prizeMagicCards = 23;
    private int prizeClownNose = 24;
    private int prizeTieDyeBall = 25;
    private int prizePsychoSucker = 26;
    private int prizeSquirtGun = 27;
    private int prizeWaxLips = 28;
    private int prizeMachineMummysTomb = 29;
    private int prizeSandBall = 30;
    private int prizeCandyBracelet = 31;
    private int prizeHandClapper = 32;
    private int prizeMoneyBall = 33;
    private int prizeNoisemaker = 34;
    private int prizeToyTrumpet = 35;
    private int prizeBasketball = 36;
    private int prizePeaceYoYo = 37;
    private int prizeBlobLamp = 38;
    private int prizeConfettiBall = 39;
    private int prizeLEDTV = 40;
    private int prizeMachineDarkForest = 41;
    private int prizeBarkBall = 42;
    private int prizeMachineMerryChristmas = 43;
    private int prizeSnowBall = 44;
    /// <summary>
    /// Number of prize packs; loadPrizePacks uses it to size the scroll range.
    /// </summary>
    private int totalInAppPrizes = 3;
    private int inAppPrizeExtraTimePack = 0;
    private int inAppPrizeAdventureThemePack = 1;
    private int inAppPrizeTicketPack = 2;
    private int defaultMapSizeInPixels = 1024;
    private string nameText;
    /// <summary>
    /// Owned-prize count parsed from section 8 of the prize data. In the owned view it sets the
    /// number of background panels and the scroll length.
    /// </summary>
    private int noOfPrizesOwned;
    private string curPrizeAdditionalInfo;
    /// <summary>
    /// 1 normally and 0.5 when the screen is narrower than 400 pixels; every atlas draw multiplies
    /// by these.
    /// </summary>
    private float imageMapWidthModifier;
    private float imageMapHeightModifier;
    /// <summary>
    /// Per-frame touch scrolling: applies damping and a spring past either end, moves with the
    /// finger while dragging, detects taps on release, and coasts after a flick.
    /// </summary>
    public virtual void Update()
    {
        // Scrolling stops while the overlay is open, so taps on overlay buttons do not move the
        // list underneath.
        if (showingPrize)
            return;
        if (hazSkrollin)
        {
            // Reset on every frame; they change only when scrollVector is past a bound.
            resistance = 1f;
            marginPressure = 0f;
            if (scrollVector >= scrollMax)
            {
                // Example: with scrollMax 0, scrollMargin 100 and scrollVector 50, t is 0.5, so
                // resistance is 0.5 and marginPressure is -0.5 * springiness * dt, pulling back
                // down. Mathf.Lerp clamps t at 1, so resistance never goes below 0.
                resistance = Mathf.Lerp(1f, 0f, Mathf.Abs((Mathf.Abs(scrollVector) - scrollMax) / scrollMargin));
                marginPressure = -((1f - resistance) * marginSpringiness * Time.deltaTime);
            }
            if (scrollVector <= -scrollMin)
            {
                // Mirror of the top bound for scrolling past the bottom. Here the pressure is
                // positive and pushes scrollVector back up toward -scrollMin.
                resistance = Mathf.Lerp(1f, 0f, Mathf.Abs((Mathf.Abs(scrollVector) - scrollMin) / scrollMargin));
                marginPressure = (1f - resistance) * marginSpringiness * Time.deltaTime;
            }
            if (Input.touchCount > 0)
            {
                didTap = false;
                // First frame of a touch: records where and when it started so the release can
                // measure the total travel.
                if (!touchStarted)
                {
                    touchStartTime = Time.realtimeSinceStartup;
                    touchStartPos = Input.GetTouch(0).position;
                    touchStarted = true;
                    touchMag = 99f;
                }
                else
                {
                    lastTouchPos = Input.GetTouch(0).position;
                }

                // Only the first touch is read, so extra fingers are ignored.
                var _touch = Input.GetTouch(0);
                if (_touch.phase == TouchPhase.Moved)
                {
                    var _deltaPosition = _touch.deltaPosition.y;
                    // Example: the finger moves up 5 pixels with touchSpeed -6 and resistance 1,
                    // so deltaY is -30. The clamp keeps the result within scrollMargin of either
                    // bound.
                    deltaY = _deltaPosition * touchSpeed * resistance;
                    scrollVector = Mathf.Clamp(scrollVector + deltaY, -(scrollMin + scrollMargin), scrollMax + scrollMargin);
                    // Restarts the coasting clock at every movement, so coasting is measured from
                    // the last drag step rather than from the start of the touch.
                    startTime = Time.time;
                }
            }

            if (Input.touchCount < 1)
            {
                if (touchStarted)
                {
                    touchStarted = false;
                    // Tap test on release: total vertical travel under 10 * screenHeightMod (20
                    // pixels when the factor is 2) counts as a tap. The return skips coasting for
                    // this frame, so a tap does not nudge the list.
                    touchMag = Mathf.Abs(touchStartPos.y - lastTouchPos.y);

                    if (touchMag < 10 * screenHeightMod)
                    {
                        izSkrollin = false;
                        didTap = true;
                        return;
                    }
                }

                // Coasting: the Lerp t grows with the time since the last drag step, and because
                // it is applied to the already reduced deltaY every frame, the decay compounds. At
                // coastSpeed 0.2, t reaches 1 and deltaY reaches zero 5 seconds after the last
                // movement at the latest.
                deltaY = Mathf.Lerp(deltaY, 0f, (Time.time - startTime) * coastSpeed) * resistance;
                // marginPressure is added after the clamp, so the spring still works when
                // scrollVector sits at the clamp limit.
                scrollVector = Mathf.Clamp(scrollVector + deltaY, -(scrollMin + scrollMargin), scrollMax + scrollMargin) +
                               marginPressure;
            }

            // izSkrollin follows whether a finger is down; OnGUI uses it to show the scroll thumb.
            if (Input.touchCount > 0)
                izSkrollin = true;
            else
                izSkrollin = false;
        }
    }

    public virtual void buyPrize()
    {
    }

    /// <summary>
    /// Copies the current ticket total into the main-menu text first, so the menu is up to date
    /// when GameController.closePrizes takes over.
    /// </summary>
    public virtual void closeWindow()
    {
        GameControllerScript.MainMenuTotalTicketsAllTime.text = GameControllerScript.TotalTicketsAllTime.ToString();
        GameControllerScript.StartCoroutine_Auto(GameControllerScript.closePrizes());
    }

    /// <summary>
    /// Catalogue window callback: draws the scrolled grid of prizes with names and prices, then,
    /// when a cell was tapped, the unscrolled overlay with Buy, confirm and purchase feedback.
    /// </summary>
    public virtual void createWindowPrizes(int windowID)
    {
        // A local that starts at 0 on every call, so it is nonzero only in the same pass in which
        // Buy was clicked; the check on Yes can therefore block only that pass.
        float coolDown = default(float);
        // The whole grid lives in one group shifted by scrollVector. The group is scrollMin taller
        // than the window so that rows scrolled into view are not clipped away.
        GUI.BeginGroup(new Rect(windowPad, scrollVector, windowRect.width - windowPad * 2f, windowRect.height + scrollMin));
        var _startColEvery3RowsPosY = 23f * screenHeightMod;
        labelBackgroundHeight = 512 * screenHeightMod;
        // 45 / 12 is integer division and gives 3, so one panel plus 3 more are drawn, each 512 *
        // screenHeightMod tall and stacked downward.
        var _labelBackgroundCounter = Mathf.Round(totalPrizes / 12);
        GUI.Label(new Rect(0f, _startColEvery3RowsPosY, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackgroundPrizes");
        for (var _i = 1; _i <= _labelBackgroundCounter; _i++)
            GUI.Label(new Rect(0f, _startColEvery3RowsPosY + labelBackgroundHeight * _i, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackgroundPrizes");
        
        // setupPrizes empties windowTextStr, so this message label shows whenever
        // windowTextStrMessage holds text.
        if (windowTextStr == string.Empty)
            GUI.Label(new Rect(-14f * screenWidthMod, 4f * screenHeightMod, windowRect.width, windowRect.height), windowTextStrMessage, "LabelCentered");
        var _rowOneStartPosX = -4 * screenWidthMod;
        var _textStartPosX = -12 * screenWidthMod;
        var _boxWidth = 100 * screenWidthMod;
        var _colStartPosX = _rowOneStartPosX;
        var _colStartPosY = 35f * screenHeightMod;
        var _textStartPosY = 100 * screenHeightMod;
        var _textStartPosY2 = 128 * screenHeightMod;
        float _mapBeginsY;
        _mapBeginsY = 0f;
        float _buyButtonStartPosY;
        _buyButtonStartPosY = 0f;
        var _eachRowHeight = 128 * screenHeightMod;
        var _rowCounter = 0;
        string _tempPrizeName;
        var _scanCounter = 0;
        // One grid row is about 130 * screenHeightMod tall, and scrollVector is negative when
        // scrolled down.
        var _rowFragment = -130f * screenHeightMod;
        var _currentRow = 2f;
        var _currentRowEnd = 0f;
        
        if (scrollVector < _rowFragment)
            _currentRow = Mathf.Floor(scrollVector / _rowFragment) * 3 + 2;
        // Draws 13 indices in all, which covers a little more than four visible rows.
        _currentRowEnd = _currentRow + 12;
        
        if (_currentRowEnd > totalPrizes)
            _currentRowEnd = totalPrizes;
        
        // Starts at prize 2, so prizes 0 and 1 never appear in the catalogue. Positions advance
        // for every index, drawn or not, so each prize keeps a fixed cell.
        for (var _i = 2; _i <= totalPrizes; _i++)
        {
            _mapBeginsY = _rowCounter * _eachRowHeight + _textStartPosY;
            _buyButtonStartPosY = _rowCounter * _eachRowHeight + _textStartPosY2;
            _colStartPosX = _rowOneStartPosX + _boxWidth * _scanCounter;
            if (_i >= _currentRow && _i <= _currentRowEnd)
                if (prizeNameArray[_i].get_length() > 1)
                {
                    drawTextureClipped(_colStartPosX, _colStartPosY, _i);
                    _tempPrizeName = prizeNameArray[_i];
                    // Names longer than 13 characters are cut to their first 10 plus "...", so a
                    // 14-character name shows as 13 characters.
                    if (_tempPrizeName.get_length() > 13)
                        _tempPrizeName = RuntimeServices.op_Addition(_tempPrizeName.Substring(0, 10), "...");
                    GUI.Label(new Rect(_textStartPosX + _boxWidth * _scanCounter, _mapBeginsY, _boxWidth, 30f * screenHeightMod), _tempPrizeName, "LabelPrizeName");
                    GUI.Label(new Rect(_textStartPosX + _boxWidth * _scanCounter, _buyButtonStartPosY, _boxWidth, 30f * screenHeightMod), RuntimeServices.op_Addition(prizeTicketsToBuyArray[_i], " tickets"), "LabelTicketPrice");
                    // Any custom type other than "0" gets a small checkmark over the cell's
                    // top-right area.
                    if (prizeCustomPrizeTypeArray[_i] != "0")
                        GUI.Label(new Rect(_textStartPosX + _boxWidth * _scanCounter + 64 * screenWidthMod, _buyButtonStartPosY - 35 * screenHeightMod, 18 * screenWidthMod, 18 * screenHeightMod), string.Empty, "CustomCheckmark");
                }
            _scanCounter++;
            // Three cells per row; after the third, the column counter resets and the row advances
            // by 128 * screenHeightMod.
            if (_scanCounter >= 3)
            {
                _scanCounter = 0;
                _colStartPosY += _eachRowHeight;
                _colStartPosX = _rowOneStartPosX;
                ++_rowCounter;
            }
        }

        // Legend at the top of the scrolled content explaining the checkmark.
        GUI.Label(new Rect(-120 * screenWidthMod, 0 * screenHeightMod, 512 * screenWidthMod, 24 * screenHeightMod), string.Empty, "CustomCheckmarkForPrizes");
        GUI.Label(new Rect(78 * screenWidthMod, 3 * screenHeightMod, 130 * screenWidthMod, 30 * screenHeightMod), "= Custom Prize", "LabelTicketPrice");
        GUI.EndGroup();
        // Drawn after EndGroup, so the overlay stays fixed in the window while the grid scrolls.
        if (showingPrize)
        {
            GUI.Label(new Rect(-106 * screenWidthMod, -46 * screenHeightMod, 512 * screenWidthMod, 512 * screenHeightMod), string.Empty, "LabelBackgroundOnePrize");
            GUI.Label(new Rect(20 * screenWidthMod, 44 * screenHeightMod, 260 * screenWidthMod, 80 * screenHeightMod), prizeNameArray[prizeSubscript], "LabelPrizeNameOnePrize");
            GUI.Label(new Rect(45 * screenWidthMod, 149 * screenHeightMod, 210 * screenWidthMod, 80 * screenHeightMod), RuntimeServices.op_Addition(prizeTicketsToBuyArray[prizeSubscript], " tickets"), "LabelTicketPrice");
            if (!showItemPurchased)
            {
                if (!confirmAction)
                    GUI.Label(new Rect(30 * screenWidthMod, 169 * screenHeightMod, 240 * screenWidthMod, 80 * screenHeightMod), prizeDescArray[prizeSubscript], "LabelOnePrizeDesc");
                else
                    GUI.Label(new Rect(30 * screenWidthMod, 169 * screenHeightMod, 240 * screenWidthMod, 80 * screenHeightMod), "Do you wish to purchase this item?", "LabelOnePrizeDesc");
            }
            else
            {
                GUI.Label(new Rect(30 * screenWidthMod, 169 * screenHeightMod, 240 * screenWidthMod, 80 * screenHeightMod), "Item purchased. Thank you!", "LabelOnePrizeDesc");
            }

            // Shows a single atlas cell by drawing the whole atlas at a negative offset inside a
            // group the size of one cell. Example: cell (256, 128) at modifier 0.5 places the
            // atlas at (-128, -64) inside a 64-by-64 group.
            var _texPosX = prizeTextureLocArray[prizeSubscript].x;
            var _texPosY = prizeTextureLocArray[prizeSubscript].y;
            GUI.BeginGroup(new Rect(108 * screenWidthMod, 70 * screenHeightMod, prizeImageSizeX * imageMapWidthModifier, prizeImageSizeY * imageMapHeightModifier));
            GUI.DrawTexture(new Rect(-_texPosX * imageMapWidthModifier, -_texPosY * imageMapHeightModifier, thePrizeMap.width * imageMapWidthModifier, thePrizeMap.height * imageMapHeightModifier), thePrizeMap, ScaleMode.ScaleToFit, true);
            GUI.EndGroup();
            if (!showItemPurchased)
            {
                if (!confirmAction)
                    if (UnityBuiltins.parseInt(prizeTicketsToBuyArray[prizeSubscript]) > GameControllerScript.TotalTicketsAllTime)
                    {
                        if (GUI.Button(new Rect(84 * screenWidthMod, 238 * screenHeightMod, 130 * screenWidthMod, 30 * screenHeightMod), "Not Enough Tickets", insideButton1Style))
                        {
                            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                            showingPrize = false;
                        }
                    }
                    else
                    {
                        if (GUI.Button(new Rect(65 * screenWidthMod, 238 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Buy", insideButton1Style))
                        {
                            // Records the click time so the Yes button, drawn at the same spot
                            // later in this same pass, ignores this click.
                            coolDown = Time.realtimeSinceStartup;
                            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                            confirmAction = true;
                        }

                        if (GUI.Button(new Rect(156 * screenWidthMod, 238 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "No Thanks", insideButton1Style))
                        {
                            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                            showingPrize = false;
                        }
                    }

                // Reached in the same pass in which Buy set confirmAction, which is why Yes
                // carries the time check.
                if (confirmAction)
                {
                    if (GUI.Button(new Rect(65 * screenWidthMod, 238 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Yes", insideButton1Style))
                    {
                        // HACK: Prevent the 'Yes' button triggered by the 'buy' button click
                        if (!(coolDown + 0.1f > Time.realtimeSinceStartup))
                        {
                            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                            // Taken before buyPrize so the counting animation starts from the
                            // balance before the purchase.
                            var _startingCount = GameControllerScript.TotalTicketsAllTime;
                            if (GameControllerScript.buyPrize(prizeSubscript))
                            {
                                showItemPurchased = true;
                                // Counts the shown total down by the price; that coroutine closes
                                // the overlay when it finishes.
                                StartCoroutine_Auto(updateTicketCounter(UnityBuiltins.parseInt(prizeTicketsToBuyArray[prizeSubscript]), _startingCount));
                            }
                        }
                    }

                    if (GUI.Button(new Rect(156 * screenWidthMod, 238 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "No", insideButton1Style))
                    {
                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                        confirmAction = false;
                        showingPrize = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Owned-items window callback: packs owned prizes into the grid, marks custom prizes as in use
    /// or not, and runs the overlay's use, ball-setting and sell flows.
    /// </summary>
    public virtual void createWindowPurchasedPrizes(int windowID)
    {
        // Same single-pass click guard as in the catalogue window, here protecting Yes and Save
        // from the click that opened them.
        float coolDown = default(float);
        GUI.BeginGroup(new Rect(windowPad, scrollVector, windowRect.width - windowPad * 2f, windowRect.height + scrollMin));
        var _startColEvery3RowsPosY = 23f * screenHeightMod;
        labelBackgroundHeight = 512 * screenHeightMod;
        // Panel count follows the owned count, for example 13 owned gives 13 / 12 = 1 extra panel.
        var _labelBackgroundCounter = Mathf.Round(noOfPrizesOwned / 12);
        GUI.Label(new Rect(0f, _startColEvery3RowsPosY, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackgroundLoot");
        for (var _i = 1; _i <= _labelBackgroundCounter; _i++)
            GUI.Label(new Rect(0f, _startColEvery3RowsPosY + labelBackgroundHeight * _i, windowRect.width - 20f, labelBackgroundHeight), string.Empty, "LabelBackgroundLoot");
        
        if (windowTextStr == string.Empty)
            GUI.Label(new Rect(-14f * screenWidthMod, 4f * screenHeightMod, windowRect.width, windowRect.height), windowTextStrMessage, "LabelCentered");
        var _rowOneStartPosX = -4 * screenWidthMod;
        var _textStartPosX = -12 * screenWidthMod;
        var _boxWidth = 100 * screenWidthMod;
        var _colStartPosX = _rowOneStartPosX;
        var _colStartPosY = 33f * screenHeightMod;
        var _textStartPosY = 99 * screenHeightMod;
        var _textStartPosY2 = 127 * screenHeightMod;
        float _mapBeginsY;
        _mapBeginsY = 0f;
        float _buyButtonStartPosY;
        _buyButtonStartPosY = 0f;
        var _eachRowHeight = 128 * screenHeightMod;
        var _rowCounter = 0;
        var _scanCounter = 0;
        string[] _tempPrizeInfo;
        string _tempPrizeName;
        float _quantityOwned;
        _quantityOwned = default(float);
        var _prizesDisplayed = default(int);
        var _rowFragment = -130f * screenHeightMod;
        var _currentRow = 0f;
        var _currentRowEnd = 0f;
        
        // Same visibility window as the catalogue without the +2 offset. It is compared with the
        // running count of owned items rather than the prize number, so scrollVector -300 at
        // factor 1 draws owned items 6 to 18.
        if (scrollVector < _rowFragment)
            _currentRow = Mathf.Floor(scrollVector / _rowFragment) * 3;
        _currentRowEnd = _currentRow + 12;
        
        // The cap uses totalPrizes, although the values compared here are owned-item counts.
        if (_currentRowEnd > totalPrizes)
            _currentRowEnd = totalPrizes;
        _prizesDisplayed = 0;
        
        // Walks every prize number. A quantity that fails isNumeric counts as 0, and unowned
        // prizes take no cell, so owned prizes pack together without gaps.
        for (var _i = 0; _i <= totalPrizes; _i++)
        {
            _quantityOwned = 0;
            if (GameControllerScript.isNumeric(prizeQuantityOwned[_i]))
                _quantityOwned = UnityBuiltins.parseInt(prizeQuantityOwned[_i]);
            if (_quantityOwned > 0)
            {
                _prizesDisplayed++;
                _mapBeginsY = _rowCounter * _eachRowHeight + _textStartPosY;
                _buyButtonStartPosY = _rowCounter * _eachRowHeight + _textStartPosY2;
                _colStartPosX = _rowOneStartPosX + _boxWidth * _scanCounter;
                if (_prizesDisplayed >= _currentRow && _prizesDisplayed <= _currentRowEnd)
                {
                    drawTextureClipped(_colStartPosX, _colStartPosY, _i);
                    _tempPrizeName = prizeNameArray[_i];
                    if (_tempPrizeName.get_length() > 13)
                        _tempPrizeName = RuntimeServices.op_Addition(_tempPrizeName.Substring(0, 10), "...");
                    GUI.Label(new Rect(_textStartPosX + _boxWidth * _scanCounter, _mapBeginsY, _boxWidth, 30f * screenHeightMod), _tempPrizeName, "LabelPrizeName");
                    GUI.Label(new Rect(_textStartPosX + _boxWidth * _scanCounter, _buyButtonStartPosY, _boxWidth, 30f * screenHeightMod), RuntimeServices.op_Addition("Quantity: ", prizeQuantityOwned[_i]), "LabelTicketPrice");
                    // Reads the live entry from GameController.Prizes; its in-use field picks the
                    // plain or the in-use checkmark.
                    _tempPrizeInfo = GameControllerScript.Prizes[_i].Split('~');
                    if (prizeCustomPrizeTypeArray[_i] != "0")
                        if (_tempPrizeInfo[currentPrizeInUse] == "0")
                            GUI.Label(new Rect(_textStartPosX + _boxWidth * _scanCounter + 64 * screenWidthMod, _buyButtonStartPosY - 35 * screenHeightMod, 18 * screenWidthMod, 18 * screenHeightMod), string.Empty, "CustomCheckmark");
                        else
                            GUI.Label(new Rect(_textStartPosX + _boxWidth * _scanCounter + 64 * screenWidthMod, _buyButtonStartPosY - 35 * screenHeightMod, 18 * screenWidthMod, 18 * screenHeightMod), string.Empty, "CustomCheckmarkInUse");
                }

                _scanCounter++;
                if (_scanCounter >= 3)
                {
                    _scanCounter = 0;
                    _colStartPosY += _eachRowHeight;
                    _colStartPosX = _rowOneStartPosX;
                    ++_rowCounter;
                }
            }
        }

        GUI.EndGroup();
        if (showingPrize)
        {
            // Sell-back price is half the buy price using integer division before rounding, so a
            // price of 25 sells for 12.
            var _amountToSell = Mathf.Round(UnityBuiltins.parseInt(prizeTicketsToBuyArray[prizeSubscript]) / 2);
            _tempPrizeInfo = GameControllerScript.Prizes[prizeSubscript].Split('~');
            // The ball-use list needs more room, so the panel and title move up by 20 *
            // screenHeightMod.
            if (showUseBallSelection)
            {
                GUI.Label(new Rect(-106 * screenWidthMod, -56 * screenHeightMod, 512 * screenWidthMod, 552 * screenHeightMod), string.Empty, "LabelBackgroundOnePrize");
                GUI.Label(new Rect(20 * screenWidthMod, 24 * screenHeightMod, 260 * screenWidthMod, 80 * screenHeightMod), prizeNameArray[prizeSubscript], "LabelPrizeNameOnePrize");
            }
            else
            {
                GUI.Label(new Rect(-106 * screenWidthMod, -36 * screenHeightMod, 512 * screenWidthMod, 512 * screenHeightMod), string.Empty, "LabelBackgroundOnePrize");
                GUI.Label(new Rect(20 * screenWidthMod, 44 * screenHeightMod, 260 * screenWidthMod, 80 * screenHeightMod), prizeNameArray[prizeSubscript], "LabelPrizeNameOnePrize");
            }

            // The share prompt appears only outside the ball list, for prizes other than 0 and 1,
            // when a network is reachable, and when isAndroidVersion is false.
            if (!showUseBallSelection)
                if (prizeSubscript != prizeMachineNormal)
                    if (prizeSubscript != prizeBallNormal)
                        if (Application.internetReachability != NetworkReachability.NotReachable)
                            if (!GameControllerScript.isAndroidVersion)
                            {
                                GUI.Label(new Rect(39 * screenWidthMod, 269 * screenHeightMod, 240 * screenWidthMod, 80 * screenHeightMod), " - Let them know you own this!", "LabelOnePrizeDesc");
                                if (GUI.Button(new Rect(54 * screenWidthMod, 268 * screenHeightMod, 20 * screenWidthMod, 20 * screenHeightMod), string.Empty, "FacebookButton"))
                                    GameControllerScript.facebookSendPurchasedItem(prizeNameArray[prizeSubscript], prizeDescArray[prizeSubscript]);
                            }

            // Status line precedence: an item not in use shows its sell-back offer; otherwise
            // custom type 3 reads "used next game", type 1 shows its ball-use text, and anything
            // else reads "Item currently in use".
            if (_tempPrizeInfo[currentPrizeInUse] == "0" && !showUseBallSelection)
            {
                if (prizeCanSellArray[prizeSubscript] == "1")
                    GUI.Label(new Rect(45 * screenWidthMod, 149 * screenHeightMod, 210 * screenWidthMod, 80 * screenHeightMod), RuntimeServices.op_Addition(RuntimeServices.op_Addition("Sell back for ", _amountToSell.ToString()), " tickets."), "LabelTicketPrice");
                else
                    GUI.Label(new Rect(45 * screenWidthMod, 149 * screenHeightMod, 210 * screenWidthMod, 80 * screenHeightMod), "This item cannot be sold.", "LabelTicketPrice");
            }
            else if (prizeCustomPrizeTypeArray[prizeSubscript] == "3")
            {
                GUI.Label(new Rect(45 * screenWidthMod, 149 * screenHeightMod, 210 * screenWidthMod, 80 * screenHeightMod), "Item will be used next game.", "LabelTicketPrice");
            }
            else if (prizeCustomPrizeTypeArray[prizeSubscript] == "1")
            {
                var _tempAddInfoText = string.Empty;
                if (!showUseBallSelection)
                {
                    // Ball-use codes 0 to 5 map to text; any other code leaves the line empty.
                    var _ballUse = _tempPrizeInfo[currentPrizeAdditionalInfo];
                    if (_ballUse == "0")
                        _tempAddInfoText = "Ball is not currently used.";
                    else if (_ballUse == "1")
                        _tempAddInfoText = "Ball is the default ball.";
                    else if (_ballUse == "2")
                        _tempAddInfoText = "Ball is used for Double Bonus only.";
                    else if (_ballUse == "3")
                        _tempAddInfoText = "Ball is used for Spell Shot bonus only.";
                    else if (_ballUse == "4")
                        _tempAddInfoText = "Ball is used for Moving Target bonus only.";
                    else if (_ballUse == "5")
                        _tempAddInfoText = "Ball used for Rainbow bonus only.";

                    GUI.Label(new Rect(35 * screenWidthMod, 149 * screenHeightMod, 230 * screenWidthMod, 80 * screenHeightMod), _tempAddInfoText, "LabelTicketPrice");
                }
            }
            else
            {
                GUI.Label(new Rect(45 * screenWidthMod, 149 * screenHeightMod, 210 * screenWidthMod, 80 * screenHeightMod), "Item currently in use.", "LabelTicketPrice");
            }

            // While showItemPurchased is set (after a sale) the description line reads "Item
            // sold!". In the ball list, confirmAction leaves this line blank.
            if (!showItemPurchased)
            {
                if (!confirmAction)
                {
                    GUI.Label(new Rect(30 * screenWidthMod, 169 * screenHeightMod, 240 * screenWidthMod, 80 * screenHeightMod), prizeDescArray[prizeSubscript], "LabelOnePrizeDesc");
                }
                else
                {
                    if (!showUseBallSelection)
                        GUI.Label(new Rect(30 * screenWidthMod, 169 * screenHeightMod, 240 * screenWidthMod, 80 * screenHeightMod), RuntimeServices.op_Addition(RuntimeServices.op_Addition("Do you wish to sell this item back for ", _amountToSell.ToString()), " tickets?"), "LabelOnePrizeDesc");
                }
            }
            else
            {
                GUI.Label(new Rect(30 * screenWidthMod, 169 * screenHeightMod, 240 * screenWidthMod, 80 * screenHeightMod), "Item sold!", "LabelOnePrizeDesc");
            }

            // The prize image moves up when the ball list is open, keeping clear of the radio
            // rows.
            if (!showUseBallSelection)
                GUI.BeginGroup(new Rect(108 * screenWidthMod, 70 * screenHeightMod, prizeImageSizeX * imageMapWidthModifier, prizeImageSizeY * imageMapHeightModifier));
            else
                GUI.BeginGroup(new Rect(108 * screenWidthMod, 18 * screenHeightMod, prizeImageSizeX * imageMapWidthModifier, prizeImageSizeY * imageMapHeightModifier));
            var _texPosX = prizeTextureLocArray[prizeSubscript].x;
            var _texPosY = prizeTextureLocArray[prizeSubscript].y;
            GUI.DrawTexture(new Rect(-_texPosX * imageMapWidthModifier, -_texPosY * imageMapHeightModifier, thePrizeMap.width * imageMapWidthModifier, thePrizeMap.height * imageMapHeightModifier), thePrizeMap, ScaleMode.ScaleToFit, true);
            GUI.EndGroup();
            if (!showItemPurchased)
            {
                if (!confirmAction)
                {
                    // Buttons depend on custom type: "1" is a ball with a selectable use, "2" is
                    // used at once, "3" is a use that can be cancelled, and "0" can only be sold.
                    if (prizeCustomPrizeTypeArray[prizeSubscript] != "0")
                    {
                        var _customPrizeType = prizeCustomPrizeTypeArray[prizeSubscript];
                        // Balls open the radio list instead of acting at once. Use preselects code
                        // "1" and Change Use preselects the stored code.
                        if (_customPrizeType == "1")
                        {
                            if (_tempPrizeInfo[currentPrizeInUse] == "0")
                            {
                                // When selling is allowed, a three-button row (Use, Sell, Close)
                                // is shown; otherwise a two-button row.
                                if (prizeCanSellArray[prizeSubscript] == "1")
                                {
                                    if (GUI.Button(new Rect(30 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Use", insideButton1Style))
                                    {
                                        confirmAction = true;
                                        showUseBallSelection = true;
                                        curPrizeAdditionalInfo = "1";
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                    }

                                    if (GUI.Button(new Rect(110 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Sell", insideButton1Style))
                                    {
                                        // Sell records the click time so the Yes button drawn at
                                        // the same spot in this pass is not triggered by the same
                                        // click.
                                        coolDown = Time.realtimeSinceStartup;
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                        confirmAction = true;
                                    }

                                    if (GUI.Button(new Rect(190 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                                    {
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                        showingPrize = false;
                                        showUseBallSelection = false;
                                    }
                                }
                                else
                                {
                                    if (GUI.Button(new Rect(65 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Use", insideButton1Style))
                                    {
                                        confirmAction = true;
                                        showUseBallSelection = true;
                                        curPrizeAdditionalInfo = "1";
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                    }

                                    if (GUI.Button(new Rect(156 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                                    {
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                        showingPrize = false;
                                        showUseBallSelection = false;
                                    }
                                }
                            }
                            else
                            {
                                if (GUI.Button(new Rect(65 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Change Use", insideButton1Style))
                                {
                                    confirmAction = true;
                                    showUseBallSelection = true;
                                    curPrizeAdditionalInfo = _tempPrizeInfo[currentPrizeAdditionalInfo];
                                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                }

                                if (GUI.Button(new Rect(156 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                                {
                                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                    showingPrize = false;
                                    showUseBallSelection = false;
                                }
                            }
                        }
                        else if (_customPrizeType == "2")
                        {
                            // Type 2 calls usePrize with empty extra info as soon as Use is
                            // pressed; once the item is in use, only Close is offered.
                            if (_tempPrizeInfo[currentPrizeInUse] == "0")
                            {
                                if (prizeCanSellArray[prizeSubscript] == "1")
                                {
                                    if (GUI.Button(new Rect(30 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Use", insideButton1Style))
                                    {
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                        GameControllerScript.usePrize(prizeSubscript, string.Empty);
                                        // Reloads the arrays so the overlay and grid show the
                                        // state after use.
                                        loadPrizes();
                                    }

                                    if (GUI.Button(new Rect(110 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Sell", insideButton1Style))
                                    {
                                        coolDown = Time.realtimeSinceStartup;
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                        confirmAction = true;
                                    }

                                    if (GUI.Button(new Rect(190 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                                    {
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                        showingPrize = false;
                                        showUseBallSelection = false;
                                    }
                                }
                                else
                                {
                                    if (GUI.Button(new Rect(65 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Use", insideButton1Style))
                                    {
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                        GameControllerScript.usePrize(prizeSubscript, string.Empty);
                                    }

                                    if (GUI.Button(new Rect(156 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                                    {
                                        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                        showingPrize = false;
                                        showUseBallSelection = false;
                                    }
                                }
                            }
                            else
                            {
                                if (GUI.Button(new Rect(110 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                                {
                                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                    showingPrize = false;
                                    showUseBallSelection = false;
                                }
                            }
                        }
                        else if (_customPrizeType == "3")
                        {
                            // Type 3 toggles: Cancel Use when the in-use flag is set, Use
                            // otherwise.
                            if (_tempPrizeInfo[currentPrizeInUse] != "0")
                            {
                                if (GUI.Button(new Rect(65 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Cancel Use", insideButton1Style))
                                {
                                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                    GameControllerScript.cancelUsePrize(prizeSubscript);
                                }

                                if (GUI.Button(new Rect(156 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                                {
                                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                    showingPrize = false;
                                    showUseBallSelection = false;
                                }
                            }
                            else
                            {
                                if (GUI.Button(new Rect(65 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Use", insideButton1Style))
                                {
                                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                    GameControllerScript.usePrize(prizeSubscript, string.Empty);
                                }

                                if (GUI.Button(new Rect(156 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                                {
                                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                    showingPrize = false;
                                    showUseBallSelection = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Plain items (type "0") offer only Sell and Close.
                        if (GUI.Button(new Rect(65 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Sell", insideButton1Style))
                        {
                            coolDown = Time.realtimeSinceStartup;
                            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                            confirmAction = true;
                        }

                        if (GUI.Button(new Rect(156 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                        {
                            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                            showingPrize = false;
                            showUseBallSelection = false;
                        }
                    }
                }

                // Confirm phase: either the ball-use radio list or the Yes/No prompt for selling.
                if (confirmAction)
                    if (showUseBallSelection)
                    {
                        // Radio marks are style names; only the row matching
                        // curPrizeAdditionalInfo gets "Checked". Each row is an invisible
                        // ButtonBlank that sets the code, with the mark and its text drawn over
                        // it.
                        var _tStrRadioUse = "Unchecked";
                        var _tStrRadioUseRegular = "Unchecked";
                        var _tStrRadioUseDouble = "Unchecked";
                        var _tStrRadioUseSpellCheck = "Unchecked";
                        var _tStrRadioUseMoving = "Unchecked";
                        var _tStrRadioUseRainbow = "Unchecked";
                        var _ballUse = curPrizeAdditionalInfo;
                        if (_ballUse == "0")
                            _tStrRadioUse = "Checked";
                        else if (_ballUse == "1")
                            _tStrRadioUseRegular = "Checked";
                        else if (_ballUse == "2")
                            _tStrRadioUseDouble = "Checked";
                        else if (_ballUse == "3")
                            _tStrRadioUseSpellCheck = "Checked";
                        else if (_ballUse == "4")
                            _tStrRadioUseMoving = "Checked";
                        else if (_ballUse == "5")
                            _tStrRadioUseRainbow = "Checked";
                        GUI.Label(new Rect(45 * screenWidthMod, 94 * screenHeightMod, 210 * screenWidthMod, 20 * screenHeightMod), "Choose how you want to use this ball.", "LabelOnePrizeDesc");
                        if (GUI.Button(new Rect(25 * screenWidthMod, 119 * screenHeightMod, 200 * screenWidthMod, 20 * screenHeightMod), string.Empty, "ButtonBlank"))
                            curPrizeAdditionalInfo = "0";
                        GUI.Label(new Rect(35 * screenWidthMod, 119 * screenHeightMod, 20 * screenWidthMod, 20 * screenHeightMod), string.Empty, _tStrRadioUse);
                        GUI.Label(new Rect(60 * screenWidthMod, 119 * screenHeightMod, 210 * screenWidthMod, 20 * screenHeightMod), "Ball is not currently used.", "LabelBallType");
                        if (GUI.Button(new Rect(25 * screenWidthMod, 139 * screenHeightMod, 200 * screenWidthMod, 20 * screenHeightMod), string.Empty, "ButtonBlank"))
                            curPrizeAdditionalInfo = "1";
                        GUI.Label(new Rect(35 * screenWidthMod, 139 * screenHeightMod, 20 * screenWidthMod, 20 * screenHeightMod), string.Empty, _tStrRadioUseRegular);
                        GUI.Label(new Rect(60 * screenWidthMod, 139 * screenHeightMod, 210 * screenWidthMod, 20 * screenHeightMod), "Ball is the default ball.", "LabelBallType");
                        if (GUI.Button(new Rect(25 * screenWidthMod, 159 * screenHeightMod, 200 * screenWidthMod, 20 * screenHeightMod), string.Empty, "ButtonBlank"))
                            curPrizeAdditionalInfo = "2";
                        GUI.Label(new Rect(35 * screenWidthMod, 159 * screenHeightMod, 20 * screenWidthMod, 20 * screenHeightMod), string.Empty, _tStrRadioUseDouble);
                        GUI.Label(new Rect(60 * screenWidthMod, 159 * screenHeightMod, 210 * screenWidthMod, 20 * screenHeightMod), "Ball is used for Double Bonus.", "LabelBallType");
                        if (GUI.Button(new Rect(25 * screenWidthMod, 179 * screenHeightMod, 200 * screenWidthMod, 20 * screenHeightMod), string.Empty, "ButtonBlank"))
                            curPrizeAdditionalInfo = "3";
                        GUI.Label(new Rect(35 * screenWidthMod, 179 * screenHeightMod, 20 * screenWidthMod, 20 * screenHeightMod), string.Empty, _tStrRadioUseSpellCheck);
                        GUI.Label(new Rect(60 * screenWidthMod, 179 * screenHeightMod, 210 * screenWidthMod, 20 * screenHeightMod), "Ball is used for Spell Shot bonus.", "LabelBallType");
                        if (GUI.Button(new Rect(25 * screenWidthMod, 199 * screenHeightMod, 200 * screenWidthMod, 20 * screenHeightMod), string.Empty, "ButtonBlank"))
                            curPrizeAdditionalInfo = "4";
                        GUI.Label(new Rect(35 * screenWidthMod, 199 * screenHeightMod, 20 * screenWidthMod, 20 * screenHeightMod), string.Empty, _tStrRadioUseMoving);
                        GUI.Label(new Rect(60 * screenWidthMod, 199 * screenHeightMod, 240 * screenWidthMod, 20 * screenHeightMod), "Ball is used for Moving Target bonus.", "LabelBallType");
                        if (GUI.Button(new Rect(25 * screenWidthMod, 219 * screenHeightMod, 200 * screenWidthMod, 20 * screenHeightMod), string.Empty, "ButtonBlank"))
                            curPrizeAdditionalInfo = "5";
                        GUI.Label(new Rect(35 * screenWidthMod, 219 * screenHeightMod, 20 * screenWidthMod, 20 * screenHeightMod), string.Empty, _tStrRadioUseRainbow);
                        GUI.Label(new Rect(60 * screenWidthMod, 219 * screenHeightMod, 210 * screenWidthMod, 20 * screenHeightMod), "Ball is used for Rainbow bonus.", "LabelBallType");
                        // Save stores the chosen code through usePrize and reloads the arrays, so
                        // the next pass reads the new in-use state.
                        if (GUI.Button(new Rect(65 * screenWidthMod, 249 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Save", insideButton1Style))
                        {
                            if (!(coolDown + 0.1f > Time.realtimeSinceStartup))
                            {
                                confirmAction = false;
                                showUseBallSelection = false;
                                GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                                GameControllerScript.usePrize(prizeSubscript, curPrizeAdditionalInfo);
                                loadPrizes();
                            }
                        }

                        if (GUI.Button(new Rect(156 * screenWidthMod, 249 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Close", insideButton1Style))
                        {
                            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                            confirmAction = false;
                            showUseBallSelection = false;
                        }
                    }
                    else
                    {
                        // Yes sells for half price through sellPrize. If sellPrize returns true,
                        // the total counts up from the balance taken just before the call.
                        if (GUI.Button(new Rect(65 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "Yes", insideButton1Style))
                            if (!(coolDown + 0.1f > Time.realtimeSinceStartup))
                            {
                                var _startingCount = GameControllerScript.TotalTicketsAllTime;
                                if (GameControllerScript.sellPrize(prizeSubscript, _amountToSell))
                                {
                                    showItemPurchased = true;
                                    StartCoroutine_Auto(updateTicketCounterForSale((int)_amountToSell, _startingCount));
                                }
                            }

                        // No backs out of the sale and closes the overlay altogether rather than
                        // returning to the first buttons.
                        if (GUI.Button(new Rect(156 * screenWidthMod, 234 * screenHeightMod, 80 * screenWidthMod, 30 * screenHeightMod), "No", insideButton1Style))
                        {
                            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                            confirmAction = false;
                            showingPrize = false;
                        }
                    }
            }
        }
    }

    /// <summary>
    /// Pack version of drawTextureClipped: cells are 256 by 128 and drawn at twice size, so at
    /// modifier 0.5 a cell appears 256 by 128 on screen.
    /// </summary>
    public virtual void drawPrizePackTextureClipped(float x0, float y0, int sub)
    {
        var _texPosX = prizePackTextureLocArray[sub].x;
        var _texPosY = prizePackTextureLocArray[sub].y;
        GUI.BeginGroup(new Rect(x0, y0, prizePackImageSizeX * 2 * imageMapWidthModifier, prizePackImageSizeY * 2 * imageMapHeightModifier));
        // With the overlay open the cell is drawn without its button, so it cannot be tapped
        // behind the overlay.
        if (showingPrize)
        {
            GUI.DrawTexture(new Rect(-_texPosX * 2 * imageMapWidthModifier, -_texPosY * 2 * imageMapHeightModifier, thePrizePackMap.width * 2 * imageMapWidthModifier, thePrizePackMap.height * 2 * imageMapHeightModifier), thePrizePackMap, ScaleMode.ScaleToFit, true);
        }
        else
        {
            GUI.DrawTexture(new Rect(-_texPosX * 2 * imageMapWidthModifier, -_texPosY * 2 * imageMapHeightModifier, thePrizePackMap.width * 2 * imageMapWidthModifier, thePrizePackMap.height * 2 * imageMapHeightModifier), thePrizePackMap, ScaleMode.ScaleToFit, true);
            if (GUI.Button(new Rect(0f, 0f, prizePackImageSizeX * 2 * imageMapWidthModifier, prizePackImageSizeY * 2 * imageMapHeightModifier), string.Empty))
            {
                GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                // Passes the cell position as "x`y" along with the index; showPrize stores the
                // string in prizeImageInfo.
                StartCoroutine_Auto(showPrize(RuntimeServices.op_Addition(RuntimeServices.op_Addition(x0, "`"), y0), sub));
            }
        }

        GUI.EndGroup();
    }

    /// <summary>
    /// Draws one prize cell by clipping the atlas to a group the size of one cell at the cell's
    /// grid position, and makes the cell a tap target while no overlay is open.
    /// </summary>
    public virtual void drawTextureClipped(float x0, float y0, int sub)
    {
        var _x1 = prizeTextureLocArray[sub].x;
        var _y1 = prizeTextureLocArray[sub].y;
        GUI.BeginGroup(new Rect(x0, y0, prizeImageSizeX * imageMapWidthModifier, prizeImageSizeY * imageMapHeightModifier));
        if (showingPrize)
        {
            GUI.DrawTexture(new Rect(-_x1 * imageMapWidthModifier, -_y1 * imageMapHeightModifier, thePrizeMap.width * imageMapWidthModifier, thePrizeMap.height * imageMapHeightModifier), thePrizeMap, ScaleMode.ScaleToFit, true);
        }
        else
        {
            GUI.DrawTexture(new Rect(-_x1 * imageMapWidthModifier, -_y1 * imageMapHeightModifier, thePrizeMap.width * imageMapWidthModifier, thePrizeMap.height * imageMapHeightModifier), thePrizeMap, ScaleMode.ScaleToFit, true);
            // An invisible button covering the cell starts showPrize rather than opening the
            // overlay directly, so the coroutine can wait and tell a tap from a drag.
            if (GUI.Button(new Rect(0f, 0f, prizeImageSizeX * imageMapWidthModifier, prizeImageSizeY * imageMapHeightModifier), string.Empty))
            {
                GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                // Example position string: x0 96 and y0 35 give "96`35".
                StartCoroutine_Auto(showPrize(RuntimeServices.op_Addition(RuntimeServices.op_Addition(x0, "`"), y0), sub));
            }
        }

        GUI.EndGroup();
    }

    /// <summary>
    /// Formats seconds as mm:ss. Example: 125.4 rounds to 125, minutes = 125 / 60 = 2 by integer
    /// division, seconds 5, giving "02:05"; exactly 0 returns "00:00".
    /// </summary>
    public virtual string formatForTimeDisplay(float timeStr)
    {
        string timeText;
        if (timeStr == 0)
        {
            timeText = "00:00";
        }
        else
        {
            string secondsText;
            timeText = null;
            var _timeToDisplaySecs = default(float);
            var _timeToDisplayMin = default(float);
            var _timeInSecs = (int)Mathf.Round(timeStr);
            _timeToDisplayMin = _timeInSecs / 60;
            _timeToDisplaySecs = _timeInSecs - _timeToDisplayMin * 60;
            timeText = _timeToDisplayMin.ToString();
            if (_timeToDisplayMin.ToString().get_length() == 0)
                timeText = "00";
            // Pads only single digits, so 100 or more minutes print with three digits.
            if (_timeToDisplayMin.ToString().get_length() == 1)
                timeText = RuntimeServices.op_Addition("0", _timeToDisplayMin.ToString());
            secondsText = _timeToDisplaySecs.ToString();
            if (_timeToDisplaySecs.ToString().get_length() == 0)
                secondsText = "00";
            if (_timeToDisplaySecs.ToString().get_length() == 1)
                secondsText = RuntimeServices.op_Addition("0", _timeToDisplaySecs.ToString());
            timeText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(timeText, ":"), secondsText);
        }

        return timeText;
    }

    /// <summary>
    /// Blanks every entry of the eight prize arrays. The arrays must already exist, which
    /// initWindowSettings or a previous loadPrizes ensures.
    /// </summary>
    public virtual void initArrays()
    {
        var _i = 0;
        for (; _i < prizeNameArray.get_length(); _i++)
            prizeNameArray[_i] = string.Empty;
        for (_i = 0; _i < prizeDescArray.get_length(); _i++)
            prizeDescArray[_i] = string.Empty;
        for (_i = 0; _i < prizeCustomPrizeTypeArray.get_length(); _i++)
            prizeCustomPrizeTypeArray[_i] = string.Empty;
        for (_i = 0; _i < prizeAdditionalInfoArray.get_length(); _i++)
            prizeAdditionalInfoArray[_i] = string.Empty;
        for (_i = 0; _i < prizeTicketsToBuyArray.get_length(); _i++)
            prizeTicketsToBuyArray[_i] = string.Empty;
        for (_i = 0; _i < prizeCanSellArray.get_length(); _i++)
            prizeCanSellArray[_i] = string.Empty;
        for (_i = 0; _i < prizeCanBuyArray.get_length(); _i++)
            prizeCanBuyArray[_i] = string.Empty;
        for (_i = 0; _i < prizeQuantityOwned.get_length(); _i++)
            prizeQuantityOwned[_i] = string.Empty;
    }

    /// <summary>
    /// Prepares a new opening of the screen in the given mode: closes any overlay state, stops
    /// scrolling until setupPrizes runs, and makes OnGUI run setupPrizes again.
    /// </summary>
    public virtual void initPrizes(int displayType)
    {
        DisplayMode = displayType;
        showingPrize = false;
        confirmAction = false;
        showUseBallSelection = false;
        isTotallingTickets = false;
        showItemPurchased = false;
        contactingAppStore = false;
        // Five-slot string array created fresh on each opening.
        prizeInfoForDisplay = new UnityScript.Lang.Array(5).ToBuiltin(typeof(string)) as string[];
        deltaY = 0f;
        hazSkrollin = false;
        fadingToMainMenu = false;
        windowDataSetup = false;
        // Refreshed from GameController on each opening, but the one-time scaling in
        // initWindowSettings uses the values present on the first call.
        screenWidthMod = GameControllerScript.screenWidthMod;
        screenHeightMod = GameControllerScript.screenHeightMod;
        if (!windowSettingsInitialized)
            initWindowSettings();
    }

    /// <summary>
    /// One-time setup: creates 100-slot arrays and scales inspector rectangles and scroll bounds by
    /// the screen factors in place, which is why windowSettingsInitialized must stop it running
    /// twice.
    /// </summary>
    public virtual void initWindowSettings()
    {
        prizeNameArray = new UnityScript.Lang.Array(100).ToBuiltin(typeof(string)) as string[];
        prizeDescArray = new UnityScript.Lang.Array(100).ToBuiltin(typeof(string)) as string[];
        prizeCustomPrizeTypeArray = new UnityScript.Lang.Array(100).ToBuiltin(typeof(string)) as string[];
        prizeAdditionalInfoArray = new UnityScript.Lang.Array(100).ToBuiltin(typeof(string)) as string[];
        prizeTicketsToBuyArray = new UnityScript.Lang.Array(100).ToBuiltin(typeof(string)) as string[];
        prizeCanSellArray = new UnityScript.Lang.Array(100).ToBuiltin(typeof(string)) as string[];
        prizeCanBuyArray = new UnityScript.Lang.Array(100).ToBuiltin(typeof(string)) as string[];
        prizeQuantityOwned = new UnityScript.Lang.Array(100).ToBuiltin(typeof(string)) as string[];
        labelBackgroundHeight = 288f;
        // Only screens wider than 399 pixels scale this height; the window callbacks later set it
        // to 512 * screenHeightMod anyway.
        if (GameControllerScript.screenWidth > 399)
            labelBackgroundHeight *= screenHeightMod;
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
        // Overrides any inspector values for scrolling feel.
        coastSpeed = 0.2f;
        touchSpeed = -6f;
    }

    /// <summary>
    /// Splits GameController's prize string on ';' into nine sections, each a '~' list: names,
    /// descriptions, custom types, extra info, prices, can-sell, can-buy, quantities and owned
    /// count. The arrays are replaced, so their lengths come from the data.
    /// </summary>
    public virtual void loadPrizes()
    {
        var _prizeInfo = GameControllerScript.getPrizes();
        info = _prizeInfo.Split(';');
        prizeNameArray = info[0].Split('~');
        prizeDescArray = info[1].Split('~');
        prizeCustomPrizeTypeArray = info[2].Split('~');
        prizeAdditionalInfoArray = info[3].Split('~');
        prizeTicketsToBuyArray = info[4].Split('~');
        prizeCanSellArray = info[5].Split('~');
        prizeCanBuyArray = info[6].Split('~');
        prizeQuantityOwned = info[7].Split('~');
        noOfPrizesOwned = UnityBuiltins.parseInt(info[8]);
        // Scroll length covers the number of panels less one window height. With all 45 prizes at
        // factor 1: (3 + 1) * 512 - 308 = 1740; with 7 owned: (0 + 1) * 512 - 308 = 204.
        if (DisplayMode == ShowAllPrizes || DisplayMode == ShowPrizePacks)
            scrollMin = (Mathf.Round(totalPrizes / 12) + 1f) * (512 * screenHeightMod) - 308 * screenHeightMod;
        else
            scrollMin = (Mathf.Round(noOfPrizesOwned / 12) + 1f) * (512 * screenHeightMod) - 308 * screenHeightMod;
    }

    /// <summary>
    /// Pack data has four sections only (names, descriptions, extra info, prices); the custom-type,
    /// sell, buy and quantity arrays keep their previous contents.
    /// </summary>
    public virtual void loadPrizePacks()
    {
        var _prizeInfo = GameControllerScript.getPrizePacks();
        info = _prizeInfo.Split(';');
        prizeNameArray = info[0].Split('~');
        prizeDescArray = info[1].Split('~');
        prizeAdditionalInfoArray = info[2].Split('~');
        prizeTicketsToBuyArray = info[3].Split('~');
        // With 3 packs, 3 / 3 = 1, so at factor 1 the range is 512 - 308 = 204.
        scrollMin = Mathf.Round(totalInAppPrizes / 3) * (512 * screenHeightMod) - 308 * screenHeightMod;
    }

    /// <summary>
    /// Runs for every GUI event: picks fonts for the screen size, draws the hotspots, background,
    /// header and ticket total, hosts the grid window and scroll thumb, and on the first call after
    /// initPrizes runs setupPrizes.
    /// </summary>
    public virtual void OnGUI()
    {
        fontHeightInPixels = 35.6f;
        GUI.skin = gSkin;
        Vector2 _thumbPosition;
        // Selection colour alpha is set to 0, so selected text gets no visible highlight.
        int _selectionAlpha = 0;
        var color = GUI.skin.settings.selectionColor;
        color.a = _selectionAlpha;
        GUI.skin.settings.selectionColor = color;
        // Screens wider than 399 pixels get the large font set. Each FindStyle check skips styles
        // the skin lacks, so a missing style is not touched.
        if (GameControllerScript.screenWidth > 399)
        {
            GUI.skin.font = HSNamesLarge;
            GUI.skin.button.font = MultiPlayerLarge;
            GUI.skin.label.font = MultiPlayerLarge;
            if (GUI.skin.FindStyle("LabelNormal") != null)
                GUI.skin.FindStyle("LabelNormal").font = HSNamesLarge;
            if (GUI.skin.FindStyle("LabelRight") != null)
                GUI.skin.FindStyle("LabelRight").font = HSNamesLarge;
            if (GUI.skin.FindStyle("LabelRightDates") != null)
                GUI.skin.FindStyle("LabelRightDates").font = HSDatesLarge;
            if (GUI.skin.FindStyle("LabelAchievementsSmall") != null)
                GUI.skin.FindStyle("LabelAchievementsSmall").font = HSSmallLarge;
            if (GUI.skin.FindStyle("LabelDatesSmall") != null)
                GUI.skin.FindStyle("LabelDatesSmall").font = HSDatesLarge;
            if (GUI.skin.FindStyle("ButtonInsideSelected") != null)
                GUI.skin.FindStyle("ButtonInsideSelected").font = MultiPlayerLarge;
            if (GUI.skin.FindStyle("ButtonInsideNormal") != null)
                GUI.skin.FindStyle("ButtonInsideNormal").font = MultiPlayerLarge;
            if (GUI.skin.FindStyle("LabelDarkText") != null)
                GUI.skin.FindStyle("LabelDarkText").font = MultiPlayerLarge;
            if (GUI.skin.FindStyle("LabelCentered") != null)
                GUI.skin.FindStyle("LabelCentered").font = HSNamesLarge;
            if (GUI.skin.FindStyle("LabelPrizeNameOnePrize") != null)
                GUI.skin.FindStyle("LabelPrizeNameOnePrize").font = PrizeNameLarge;
            if (GUI.skin.FindStyle("LabelOnePrizeDesc") != null)
                GUI.skin.FindStyle("LabelOnePrizeDesc").font = PrizeDescLarge;
            if (GUI.skin.FindStyle("LabelPrizeName") != null)
                GUI.skin.FindStyle("LabelPrizeName").font = HSNamesLarge;
            if (GUI.skin.FindStyle("LabelTicketPrice") != null)
                GUI.skin.FindStyle("LabelTicketPrice").font = HSNamesLarge;
            if (GUI.skin.FindStyle("LabelBallType") != null)
                GUI.skin.FindStyle("LabelBallType").font = HSNamesLarge;
            if (GUI.skin.FindStyle("TotalTickets") != null)
                GUI.skin.FindStyle("TotalTickets").font = TotalTicketsLarge;
            if (GUI.skin.FindStyle("TotalTicketsLoot") != null)
                GUI.skin.FindStyle("TotalTicketsLoot").font = TotalTicketsLootLarge;
        }
        else
        {
            GUI.skin.font = HSNames;
            GUI.skin.button.font = MultiPlayer;
            GUI.skin.label.font = MultiPlayer;
            if (GUI.skin.FindStyle("LabelNormal") != null)
                GUI.skin.FindStyle("LabelNormal").font = HSNames;
            if (GUI.skin.FindStyle("LabelRight") != null)
                GUI.skin.FindStyle("LabelRight").font = HSNames;
            if (GUI.skin.FindStyle("LabelRightDates") != null)
                GUI.skin.FindStyle("LabelRightDates").font = HSDates;
            if (GUI.skin.FindStyle("LabelAchievementsSmall") != null)
                GUI.skin.FindStyle("LabelAchievementsSmall").font = HSSmall;
            if (GUI.skin.FindStyle("LabelDatesSmall") != null)
                GUI.skin.FindStyle("LabelDatesSmall").font = HSDates;
            if (GUI.skin.FindStyle("ButtonInsideSelected") != null)
                GUI.skin.FindStyle("ButtonInsideSelected").font = MultiPlayer;
            if (GUI.skin.FindStyle("ButtonInsideNormal") != null)
                GUI.skin.FindStyle("ButtonInsideNormal").font = MultiPlayer;
            if (GUI.skin.FindStyle("LabelDarkText") != null)
                GUI.skin.FindStyle("LabelDarkText").font = MultiPlayer;
            if (GUI.skin.FindStyle("LabelCentered") != null)
                GUI.skin.FindStyle("LabelCentered").font = HSNames;
            if (GUI.skin.FindStyle("LabelPrizeNameOnePrize") != null)
                GUI.skin.FindStyle("LabelPrizeNameOnePrize").font = PrizeName;
            if (GUI.skin.FindStyle("LabelOnePrizeDesc") != null)
                GUI.skin.FindStyle("LabelOnePrizeDesc").font = PrizeDesc;
            if (GUI.skin.FindStyle("LabelPrizeName") != null)
                GUI.skin.FindStyle("LabelPrizeName").font = HSNames;
            if (GUI.skin.FindStyle("LabelTicketPrice") != null)
                GUI.skin.FindStyle("LabelTicketPrice").font = HSNames;
            if (GUI.skin.FindStyle("LabelBallType") != null)
                GUI.skin.FindStyle("LabelBallType").font = HSNames;
            if (GUI.skin.FindStyle("TotalTickets") != null)
                GUI.skin.FindStyle("TotalTickets").font = TotalTickets;
            if (GUI.skin.FindStyle("TotalTicketsLoot") != null)
                GUI.skin.FindStyle("TotalTicketsLoot").font = TotalTicketsLoot;
        }

        // Invisible 60-by-60 hotspot in the top-right corner that closes the screen. The
        // closeButton drawn later only shows the graphic; its result is not read.
        if (GUI.Button(new Rect(260f * screenWidthMod, 0f * screenHeightMod, 60f * screenWidthMod, 60f * screenHeightMod), string.Empty, "ButtonBlank"))
        {
            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
            closeWindow();
        }

        // Top-left hotspot switching between catalogue and packs, offered only when
        // isAndroidVersion is false; each switch reloads the matching data.
        if (!GameControllerScript.isAndroidVersion)
            if (DisplayMode == ShowAllPrizes)
            {
                if (GUI.Button(new Rect(0f * screenWidthMod, 0f * screenHeightMod, 80f * screenWidthMod, 60f * screenHeightMod), string.Empty, "ButtonBlank"))
                {
                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                    DisplayMode = ShowPrizePacks;
                    loadPrizePacks();
                }
            }
            else if (DisplayMode == ShowPrizePacks)
            {
                if (GUI.Button(new Rect(0f * screenWidthMod, 0f * screenHeightMod, 80f * screenWidthMod, 60f * screenHeightMod), string.Empty, "ButtonBlank"))
                {
                    GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
                    DisplayMode = ShowAllPrizes;
                    loadPrizes();
                }
            }

        // Backgrounds are drawn after the hotspots, so the hotspots sit under the artwork and
        // still receive clicks.
        if (DisplayMode == ShowAllPrizes || DisplayMode == ShowPrizePacks)
            GUI.DrawTexture(new Rect(0f * screenWidthMod, 0f * screenHeightMod, 320f * screenWidthMod, 480f * screenHeightMod),
                prizesBG);
        else
            GUI.DrawTexture(new Rect(0f * screenWidthMod, 0f * screenHeightMod, 320f * screenWidthMod, 480f * screenHeightMod),
                lootBG);
        // Header graphic drawn as a button whose result is ignored.
        if (DisplayMode == ShowAllPrizes || DisplayMode == ShowPrizePacks)
            GUI.Button(new Rect(-32f * screenWidthMod, 0f * screenHeightMod, 384f * screenWidthMod, 96f * screenHeightMod),
                string.Empty, "PrizesText");

        // While a counting coroutine runs, its animated text replaces the live total. Totals with
        // 2, 4 or 6 digits get two leading spaces, so 45 shows as "  45".
        if (isTotallingTickets == false)
        {
            tempTicketCount = GameControllerScript.TotalTicketsAllTime.ToString();
            if (tempTicketCount.get_length() == 2 || tempTicketCount.get_length() == 4 || tempTicketCount.get_length() == 6)
                tempTicketCount = RuntimeServices.op_Addition("  ", tempTicketCount);
        }
        else
        {
            tempTicketCount = GameOverTotalTicketsAllTime;
        }

        if (DisplayMode == ShowAllPrizes)
        {
            GUI.Label(new Rect(131f * screenWidthMod, 46f * screenHeightMod, 120f * screenWidthMod, 30f * screenHeightMod),
                tempTicketCount, "TotalTickets");
            GUI.Button(new Rect(280f * screenWidthMod, 0f * screenHeightMod, 40f * screenWidthMod, 40f * screenHeightMod),
                string.Empty, "closeButton");
            if (!GameControllerScript.isAndroidVersion)
                GUI.Button(new Rect(0f * screenWidthMod, 0f * screenHeightMod, 64f * screenWidthMod, 32f * screenHeightMod),
                    string.Empty, "MorePrizesLeft");
        }
        else if (DisplayMode == ShowPrizePacks)
        {
            GUI.Label(new Rect(131f * screenWidthMod, 46f * screenHeightMod, 120f * screenWidthMod, 30f * screenHeightMod),
                tempTicketCount, "TotalTickets");
            GUI.Button(new Rect(280f * screenWidthMod, 0f * screenHeightMod, 40f * screenWidthMod, 40f * screenHeightMod),
                string.Empty, "closeButton");
            if (!GameControllerScript.isAndroidVersion)
            {
                GUI.Button(new Rect(0f * screenWidthMod, 0f * screenHeightMod, 64f * screenWidthMod, 32f * screenHeightMod),
                    string.Empty, "MorePrizesLeft");
            }
        }
        else
        {
            // Loot view: prefixes the count, titles it with the player's name, and draws a legend
            // for the two checkmark styles.
            tempTicketCount = RuntimeServices.op_Addition("Tickets: ", tempTicketCount);
            nameText = RuntimeServices.op_Addition(GameControllerScript.PlayerName, "'s Loot");
            GUI.Button(new Rect(290f * screenWidthMod, 0f * screenHeightMod, 30f * screenWidthMod, 30f * screenHeightMod),
                string.Empty, "closeButton");
            GUI.Label(new Rect(84f * screenWidthMod, 20f * screenHeightMod, 150f * screenWidthMod, 30f * screenHeightMod),
                tempTicketCount, "TotalTicketsLoot");
            GUI.Label(new Rect(0f * screenWidthMod, 73f * screenHeightMod, 320f * screenWidthMod, 30f * screenHeightMod),
                nameText, "LabelPrizeNameOnePrize");
            GUI.Label(new Rect(40f * screenWidthMod, 455f * screenHeightMod, 230f * screenWidthMod, 30f * screenHeightMod),
                "= Custom Prize (Tap to use)");
            GUI.Label(new Rect(40f * screenWidthMod, 432f * screenHeightMod, 230f * screenWidthMod, 30f * screenHeightMod),
                "= Custom Prize In Use");
            GUI.Label(new Rect(20f * screenWidthMod, 450f * screenHeightMod, 18f * screenWidthMod, 18f * screenHeightMod),
                string.Empty, "CustomCheckmark");
            GUI.Label(new Rect(20f * screenWidthMod, 427f * screenHeightMod, 18f * screenWidthMod, 18f * screenHeightMod),
                string.Empty, "CustomCheckmarkInUse");
        }

        // Window id 0 hosts the grid; only ShowAllPrizes uses the catalogue callback.
        if (DisplayMode == ShowAllPrizes)
            createdWindow = GUI.Window(0, windowRect, createWindowPrizes, string.Empty);
        else
            createdWindow = GUI.Window(0, windowRect, createWindowPurchasedPrizes, string.Empty);
        if (izSkrollin)
        {
            // Maps the scroll offset onto the track: at scrollVector -scrollMin the thumb lands at
            // windowRect.y + height - 25 * factor. Example: scrollMin 1740, height 300 and factor
            // 1 give a ratio of 6.33, so -870 puts the thumb 137.5 below the top.
            _thumbPosition = new Vector2(windowRect.x + windowRect.width - 13f, windowRect.y - scrollVector / (scrollMin / (windowRect.height - 25 * screenHeightMod)));
            // The thumb is clamped between scrollMax below the window top and the window bottom
            // less the thumb's 25-pixel height.
            if (_thumbPosition.y < scrollMax + windowRect.y)
                _thumbPosition.y = scrollMax + windowRect.y;
            if (_thumbPosition.y > windowRect.y + windowRect.height - 25 * screenHeightMod)
                _thumbPosition.y = windowRect.y + windowRect.height - 25 * screenHeightMod;
            GUI.Button(new Rect(_thumbPosition.x, _thumbPosition.y, 12f, 25f), string.Empty);
        }

        // setupPrizes runs after the first call's drawing, so that call still shows the previous
        // arrays; the flag keeps it from running on later calls.
        if (windowDataSetup == false)
        {
            setupPrizes();
            windowDataSetup = true;
        }
    }

    /// <summary>
    /// Builds all per-opening state: empties arrays and text, sets styles, starts scrolling at the
    /// top, loads prize data, picks the atlas scale and computes the cell offsets for both atlases.
    /// </summary>
    public virtual void setupPrizes()
    {
        initArrays();
        windowTextStr = string.Empty;
        windowTextStr2 = string.Empty;
        windowTextStr3 = string.Empty;
        labelBackgroundHeight = 288f;
        if (GameControllerScript.screenWidth > 399)
            labelBackgroundHeight *= screenHeightMod;
        // loadPrizes, called later in this method, recomputes scrollMin, so this value is used
        // only until then.
        scrollMinGlobal = (totalPrizes - 3) * fontHeightInPixels *
                          screenHeightMod;
        windowStyle = "PrizesText";
        buttonStyle.normal.background = iconVector;
        insideButton1Style = "ButtonInsideSelected";
        insideButton2Style = "ButtonInsideNormal";
        insideButton3Style = "ButtonInsideSelected";
        hazSkrollin = true;
        scrollMax = scrollMaxGlobal;
        // Starting scrollVector at scrollMax puts the list at its top bound.
        scrollVector = scrollMaxGlobal;
        scrollMin = scrollMinGlobal;
        windowRect = GlobalWindowRect;
        loadPrizes();

        imageMapWidthModifier = 1f;
        imageMapHeightModifier = 1f;
        // Screens narrower than 400 pixels draw the atlases at half size.
        if (GameControllerScript.screenWidth < 400)
        {
            imageMapWidthModifier = 0.5f;
            imageMapHeightModifier = 0.5f;
        }

        prizeImageSizeX = 128;
        prizeImageSizeY = 128;
        startingXPixelPos = (int)(0f * screenHeightMod);
        startingYPixelPos = (int)(0f * screenWidthMod);
        // A scale of 0.125 gives 8 cells per axis, 64 in all, each 128 pixels square. In row-major
        // order index 10 is row 1, column 2, at (256, 128).
        textureScale = new Vector2(0.125f, 0.125f);
        xFrames = 1f / textureScale.x;
        yFrames = 1f / textureScale.y;
        // Gives 64 offset slots for the prize atlas.
        var _totalTextureFrames = UnityBuiltins.parseInt(xFrames * yFrames);
        var _xCount = default(int);
        var _yCount = default(int);
        var _totFrames = 0;
        prizeTextureLocArray = (new UnityScript.Lang.Array(_totalTextureFrames).ToBuiltin(typeof(Vector2)) as Vector2[]);
        for (_yCount = 0; _yCount < xFrames; _yCount++)
        for (_xCount = 0; _xCount < yFrames; _xCount++)
        {
            prizeTextureLocArray[_totFrames] = new Vector2(_xCount * prizeImageSizeX + startingXPixelPos,
                _yCount * prizeImageSizeY + startingYPixelPos);
            ++_totFrames;
        }
        prizePackImageSizeX = 256;
        prizePackImageSizeY = 128;
        startingXPixelPos = (int)(0f * screenHeightMod);
        startingYPixelPos = (int)(0f * screenWidthMod);
        // A scale of 0.5 gives a 2-by-2 pack grid of 256-by-128 cells, so pack 3 sits at (256,
        // 128).
        textureScale = new Vector2(0.5f, 0.5f);
        xFrames = 1f / textureScale.x;
        yFrames = 1f / textureScale.y;
        _totalTextureFrames = UnityBuiltins.parseInt(xFrames * yFrames);
        _totFrames = 0;
        prizePackTextureLocArray = (new UnityScript.Lang.Array(_totalTextureFrames).ToBuiltin(typeof(Vector2)) as Vector2[]);
        for (_yCount = 0; _yCount < xFrames; _yCount++)
        for (_xCount = 0; _xCount < yFrames; _xCount++)
        {
            prizePackTextureLocArray[_totFrames] = new Vector2(_xCount * prizePackImageSizeX + startingXPixelPos,
                _yCount * prizePackImageSizeY + startingYPixelPos);
            ++_totFrames;
        }
    }

    /// <summary>
    /// Splits a ';' result string into up to three columns of noOfFields values per row. "Global"
    /// modes join each column with blank lines for display, while "Local" joins with '~' and then
    /// refills the name, description and price arrays.
    /// </summary>
    public virtual void showResults(string resultsString, string hsMode, float noOfFields)
    {
        var firstColumn = string.Empty;
        var secondColumn = string.Empty;
        var thirdColumn = string.Empty;
        var numRowsRecieved = default(float);
        var tempResult = resultsString.Split(';');
        var errorFound = false;
        // Results of 5 characters or fewer, and longer ones starting with "Error", skip parsing;
        // the short ones show "No records found.".
        if (resultsString.get_length() > 5)
        {
            if (resultsString.Substring(0, 5) == "Error")
            {
                windowTextStrMessage = resultsString;
                errorFound = true;
            }
        }
        else
        {
            windowTextStrMessage = "No records found.";
            errorFound = true;
        }

        if (!errorFound)
        {
            int _i;
            // The length test makes the 6-character Substring safe; any mode starting with
            // "Global" is handled here and then normalised to "Global".
            if (hsMode.get_length() > 5 && hsMode.Substring(0, 6) == "Global")
            {
                // Stops one short of the last split part, so the empty segment after a trailing
                // ';' is ignored. Each pass advances _i once per extra field.
                for (_i = 0; _i < tempResult.get_length() - 1; _i++)
                {
                    firstColumn = RuntimeServices.op_Addition(firstColumn, tempResult[_i]);
                    firstColumn = RuntimeServices.op_Addition(firstColumn, "\r\n\r\n");
                    if (noOfFields > 1)
                    {
                        _i++;
                        secondColumn = RuntimeServices.op_Addition(secondColumn, tempResult[_i]);
                        secondColumn = RuntimeServices.op_Addition(secondColumn, "\r\n\r\n");
                    }

                    if (noOfFields > 2)
                    {
                        _i++;
                        if (hsMode == "GlobalLast24")
                            thirdColumn = RuntimeServices.op_Addition(RuntimeServices.op_Addition(thirdColumn, tempResult[_i]), " hours ago");
                        else
                            thirdColumn = RuntimeServices.op_Addition(thirdColumn, tempResult[_i]);
                        thirdColumn = RuntimeServices.op_Addition(thirdColumn, "\r\n\r\n");
                    }

                    // A row counts when its last consumed field is longer than 2 characters.
                    // Example with two fields: "Ann;500;Bob;420;" counts 2 rows.
                    if (tempResult[_i].get_length() > 2)
                        numRowsRecieved = numRowsRecieved + 1f;
                }

                hsMode = "Global";
            }

            if (hsMode == "Local")
            {
                for (_i = 0; _i < tempResult.get_length() - 1; _i++)
                {
                    firstColumn = RuntimeServices.op_Addition(firstColumn, tempResult[_i]);
                    firstColumn = RuntimeServices.op_Addition(firstColumn, "~");
                    if (noOfFields > 1)
                    {
                        _i++;
                        secondColumn = RuntimeServices.op_Addition(secondColumn, tempResult[_i]);
                        secondColumn = RuntimeServices.op_Addition(secondColumn, "~");
                    }

                    if (noOfFields > 2)
                    {
                        _i++;
                        thirdColumn = RuntimeServices.op_Addition(thirdColumn, tempResult[_i]);
                        thirdColumn = RuntimeServices.op_Addition(thirdColumn, "~");
                    }

                    if (tempResult[_i].get_length() > 2)
                        numRowsRecieved = numRowsRecieved + 1f;
                }
            }
        }

        if (numRowsRecieved == 0)
            windowTextStrMessage = "No records found.";
        if (hsMode.get_length() > 5 && hsMode.Substring(0, 6) == "Global")
        {
            // Scroll range for global lists is one row height per counted row, for example 2 *
            // 35.6 at factor 1.
            scrollMinGlobal = numRowsRecieved * fontHeightInPixels * screenHeightMod;
            scrollMin = scrollMinGlobal;
            // Columns are copied into the display strings only when menuLevel matches the mode.
            if (menuLevel == StartMenuLevel.Global)
            {
                windowTextStr = firstColumn;
                windowTextStr2 = secondColumn;
                windowTextStr3 = thirdColumn;
            }
        }

        if (hsMode == "Local")
        {
            showingStats = false;
            // Local results use a fixed scroll range of 90 * screenHeightMod.
            scrollMinGlobal = 90 * screenHeightMod;
            scrollMin = scrollMinGlobal;
            if (menuLevel == StartMenuLevel.Local)
            {
                windowTextStr = firstColumn;
                prizeNameArray = firstColumn.Split('~');
                prizeDescArray = secondColumn.Split('~');
                prizeTicketsToBuyArray = thirdColumn.Split('~');
            }
        }
    }

    /// <summary>
    /// Tap handler: ignores the call while an overlay is open, otherwise stores the index and
    /// position, waits for the finger to lift, then opens the overlay only if Update judged the
    /// touch a tap.
    /// </summary>
    public virtual System.Collections.IEnumerator showPrize(string prizeInfo, int subScript)
    {
        if (showingPrize)
            yield break;
        prizeSubscript = subScript;
        prizeImageInfo = prizeInfo;
        var loopCtr = default(int);
        // Polls every 0.1 seconds, at most 20 times, so the wait is capped at about 2 seconds.
        while (touchStarted && loopCtr < 20)
        {
            loopCtr++;
            yield return new WaitForSeconds(0.1f);
        }

        if (didTap)
            showingPrize = true;
    }

    /// <summary>
    /// Animates the shown total downward after a purchase, then shows the real total and closes the
    /// overlay. Example: price 25 from 100 gives a step of 25 / 10 = 2 over 10 steps, showing 100,
    /// 98 and so on down to 82.
    /// </summary>
    public virtual System.Collections.IEnumerator updateTicketCounter(int ticketCount, int startingTicketCount)
    {
        var _step = default(int);
        var _steps = 10;
        var _delay = default(float);
        string _countText;
        var _currentCount = startingTicketCount;
        isTotallingTickets = true;
        // Prices of 10 or less count down one ticket per step, so a price of 4 shows 100, 99, 98
        // and 97; a price of 0 skips the loop.
        if (ticketCount <= 10)
        {
            _delay = 0.2f;
            _step = 1;
            _steps = ticketCount;
        }
        else
        {
            _delay = 0.2f;
            _step = (int)Mathf.Round(ticketCount / _steps);
        }

        for (var _i = 0; _i < _steps; _i++)
        {
            _countText = _currentCount.ToString();
            if (_countText.get_length() == 2 || _countText.get_length() == 4 || _countText.get_length() == 6)
                _countText = RuntimeServices.op_Addition("  ", _countText);
            GameOverTotalTicketsAllTime = _countText;
            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
            // Each step waits 0.2 seconds, so the animation lasts about 2 seconds at most.
            yield return new WaitForSeconds(_delay);
            _currentCount -= _step;
            // Stops early once the count passes the expected final balance.
            if (_currentCount < startingTicketCount - ticketCount)
                break;
        }

        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
        // The final text comes from GameController's real total rather than the animated value, so
        // rounding in the step size does not show.
        _countText = GameControllerScript.TotalTicketsAllTime.ToString();
        if (_countText.get_length() == 2 || _countText.get_length() == 4 || _countText.get_length() == 6)
            _countText = RuntimeServices.op_Addition("  ", _countText);
        GameOverTotalTicketsAllTime = _countText;
        isTotallingTickets = false;
        showItemPurchased = false;
        showingPrize = false;
        confirmAction = false;
    }

    /// <summary>
    /// Mirror of updateTicketCounter that counts upward after a sale and then reloads the prize
    /// arrays so the sold quantity disappears. Example: 12 tickets from 50 gives a step of 1 over
    /// 10 steps, showing 50 to 59 before the real total appears.
    /// </summary>
    public virtual System.Collections.IEnumerator updateTicketCounterForSale(int ticketCount, int startingTicketCount)
    {
        var _step = default(int);
        var _steps = 10;
        var _delay = default(float);
        string _countText;
        var _currentCount = startingTicketCount;
        isTotallingTickets = true;
        if (ticketCount <= 10)
        {
            _delay = 0.2f;
            _step = 1;
            _steps = ticketCount;
        }
        else
        {
            _delay = 0.2f;
            _step = (int)Mathf.Round(ticketCount / _steps);
        }

        for (var _i = 0; _i < _steps; _i++)
        {
            _countText = _currentCount.ToString();
            if (_countText.get_length() == 2 || _countText.get_length() == 4 || _countText.get_length() == 6)
                _countText = RuntimeServices.op_Addition("  ", _countText);
            GameOverTotalTicketsAllTime = _countText;
            GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
            yield return new WaitForSeconds(_delay);
            _currentCount += _step;
            // Stops early once the count reaches the balance after the sale.
            if (_currentCount >= startingTicketCount + ticketCount)
                break;
        }

        GameControllerScript.playAudioClip(GameControllerScript.clickAudio, Vector3.zero, GameControllerScript.SoundFXVolume, false);
        _countText = GameControllerScript.TotalTicketsAllTime.ToString();
        if (_countText.get_length() == 2 || _countText.get_length() == 4 || _countText.get_length() == 6)
            _countText = RuntimeServices.op_Addition("  ", _countText);
        GameOverTotalTicketsAllTime = _countText;
        isTotallingTickets = false;
        showItemPurchased = true;
        loadPrizes();
        showItemPurchased = false;
        showingPrize = false;
        confirmAction = false;
    }

    /// <summary>
    /// Clears fadingInFromMainMenu after a fixed 0.8-second wait.
    /// </summary>
    public virtual System.Collections.IEnumerator waitForFadeIn()
    {
        yield return new WaitForSeconds(0.8f);
        fadingInFromMainMenu = false;
    }

    public virtual void Main()
    {
    }
}
