/*
 * Handles the per-frame input and display updates for a Unity basketball game's GameController
 * across its main menu, high-score, instruction and in-game states. Menu handlers check each
 * on-screen button with hitButton, play feedback sounds, and start coroutines that open or close
 * panels. They share flags such as MenuButtonPressed, DarkBackground and the showing-message
 * booleans, which decide which buttons respond on a given pass. In-game helpers refresh the padded
 * score and time text, toggle pause, and advance the three-point shootout racks. usePrize rewrites
 * the "~"-separated prize records in both Prizes and PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityScript.Lang;

public partial class GameController : MonoBehaviour
{
    [Serializable]
    internal sealed partial class AddScoreGenerator : GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// Captured at construction and passed unchanged to addScore when enumeration starts.
        /// </summary>
        internal Transform scoreTrans;

        internal float curScoreAmt;

        internal Transform ballThatScored;

        internal GameController controller;

        /// <summary>
        /// Only stores the arguments; nothing in addScore runs until GetEnumerator is iterated.
        /// </summary>
        public AddScoreGenerator(Transform scoreTrans, float curScoreAmt, Transform ballThatScored, GameController self_)
        {
            this.scoreTrans = scoreTrans;
            this.curScoreAmt = curScoreAmt;
            this.ballThatScored = ballThatScored;
            controller = self_;
        }

        /// <summary>
        /// Re-yields each step of the controller's addScore routine. A step that is not a
        /// WaitForSeconds is yielded as null, because the "as" cast returns null.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            IEnumerator steps = controller.addScore(scoreTrans, curScoreAmt, ballThatScored);
            while (steps.MoveNext()) yield return steps.Current as WaitForSeconds;
        }
    }

    /// <summary>
    /// Each high-score tab button sets the tab strip texture for its mode and reloads scores using
    /// that mode constant's string form. The checks are independent ifs, so several buttons can act
    /// in one pass.
    /// </summary>
    public virtual void updateForHighScores()
    {
        if (hitButton(HighScoresLocalButtonBack, false))
        {
            playAudioClip(clickAudio, Vector3.zero, SoundFXVolume, false);
            MenuButtonPressed = true;
            // The back button's alpha is set to 1 after the close coroutine starts. This leaves
            // the button fully opaque for the next time the panel opens.
            StartCoroutine_Auto(closeHighScoresLocal());
            int alpha = 1;
            Color color = HighScoresLocalButtonBack.color;
            color.a = alpha;
            HighScoresLocalButtonBack.color = color;
        }
        if (hitButton(HighScoresLocalButtonInTheBonus, false))
        {
            MenuButtonPressed = true;
            HighScoresButtonsDisplay.texture = HighScoresButtonDownInTheBonus;
            playAudioClip(clickAudio, Vector3.zero, SoundFXVolume, false);
            retrieveHighScores(GMInTheBonus.ToString());
        }
        if (hitButton(HighScoresLocalButtonOldSchool, false))
        {
            MenuButtonPressed = true;
            HighScoresButtonsDisplay.texture = HighScoresButtonDownOldSchool;
            playAudioClip(clickAudio, Vector3.zero, SoundFXVolume, false);
            retrieveHighScores(GMOldSchool.ToString());
        }
        if (hitButton(HighScoresLocalButton3PtShootout, true))
        {
            MenuButtonPressed = true;
            HighScoresButtonsDisplay.texture = HighScoresButtonDown3PtShootout;
            playAudioClip(clickAudio, Vector3.zero, SoundFXVolume, false);
            retrieveHighScores(GMThreePointShootout.ToString());
        }
    }

    public virtual void updateForInstructions()
    {
        // touchCtr is a shared field, so this refreshes its value for the rest of the class.
        touchCtr = Input.touchCount;
        if (touchCtr <= 0)
        {
            return;
        }
        // Checks every current touch against the close button. Each touch that hits it starts its
        // own click animation and close coroutine.
        for (int i = 0; i < touchCtr; i++)
        {
            if (MessageCloseButton.HitTest(Input.GetTouch(i).position, mainCamera))
            {
                StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
                MenuButtonPressed = true;
                StartCoroutine_Auto(closeInstructions());
            }
        }
    }

    /// <summary>
    /// Coroutine that handles one pass of main-menu input. Pop-up messages block the regular
    /// buttons, the prizes buttons work whether or not a pop-up is open, and the message handlers
    /// run last. Most branches that exit early with yield break also skip the closing
    /// MainMenuLastButtonCheck call.
    /// </summary>
    public virtual IEnumerator updateForMainMenu()
    {
        bool lastCheckForCycle = default(bool);
        // In the paid build, the buy button only plays the basket and crowd sounds.
        if (!isFreeVersion)
        {
            if (hitButton(MainMenuButtonBuy, false))
            {
                playAudioClip(twoPointBasketSound, Vector3.zero, SoundFXVolume, false);
                playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
            }
        }
        bool isShowingPopUpMessage;
        // Any open pop-up disables the play, mode-selection, scores and buy buttons below. The
        // holiday message counts only when the other four flags are all clear.
        if (!isShowingFreeMessage && !showingNews && !showingCredits && !showingAutoMessage)
        {
            isShowingPopUpMessage = showingHappyHolidaysMessage;
        }
        else
        {
            isShowingPopUpMessage = true;
        }
        if (!isShowingPopUpMessage)
        {
            if (hitButton(MainMenuButtonOptions, false))
            {
                MenuButtonPressed = true;
                HoldCurrentGameMode = GMMainMenu;
                showOptions();
                StartCoroutine_Auto(buttonClicked(true, MainMenuButtonOptions));
            }
            // The three mode-selection buttons act as a radio group. The chosen button gets its
            // "on" texture and the other two get "off", and the choice is stored in
            // holdGameModeForMainMenu for the play buttons to use. A free Android build with no
            // plays left gets only the negative sound.
            if (hitButton(GameSelectionButtonOldSchool, false))
            {
                if (isFreeVersion && isAndroidVersion && timesLeft <= 0)
                {
                    playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
                }
                else
                {
                    StartCoroutine_Auto(buttonClicked(false, GameSelectionButtonOldSchool));
                    GameSelectionButtonOldSchool.texture = GameSelectionOSOn;
                    GameSelectionButtonInTheBonus.texture = GameSelectionITBOff;
                    GameSelectionButtonThreePointShootout.texture = GameSelection3PtOff;
                    holdGameModeForMainMenu = GMOldSchool;
                }
            }
            if (hitButton(GameSelectionButtonInTheBonus, false))
            {
                if (isFreeVersion && isAndroidVersion && timesLeft <= 0)
                {
                    playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
                }
                else
                {
                    StartCoroutine_Auto(buttonClicked(false, GameSelectionButtonInTheBonus));
                    GameSelectionButtonOldSchool.texture = GameSelectionOSOff;
                    GameSelectionButtonInTheBonus.texture = GameSelectionITBOn;
                    GameSelectionButtonThreePointShootout.texture = GameSelection3PtOff;
                    holdGameModeForMainMenu = GMInTheBonus;
                }
            }
            if (hitButton(GameSelectionButtonThreePointShootout, false))
            {
                if (isFreeVersion && isAndroidVersion && timesLeft <= 0)
                {
                    playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
                }
                else
                {
                    StartCoroutine_Auto(buttonClicked(false, GameSelectionButtonThreePointShootout));
                    GameSelectionButtonOldSchool.texture = GameSelectionOSOff;
                    GameSelectionButtonInTheBonus.texture = GameSelectionITBOff;
                    GameSelectionButtonThreePointShootout.texture = GameSelection3PtOn;
                    holdGameModeForMainMenu = GMThreePointShootout;
                }
            }
            bool canPlayITB = true;
            bool canPlayOS = true;
            bool canPlay3PS = true;
            // All three flags are cleared by the same condition, so the any/all checks below
            // reduce to that one test.
            if (isFreeVersion && isAndroidVersion && timesLeft <= 0)
            {
                canPlayITB = false;
                canPlayOS = false;
                canPlay3PS = false;
            }
            // Play, single and multi form an else-if chain, so only the first one hit is handled
            // in a pass. Each starts the stored mode through closeMainMenuAndStartGame.
            if (hitButton(MainMenuButtonPlay, false))
            {
                if (canPlayITB || canPlayOS || canPlay3PS)
                {
                    hitButton(MainMenuLastButtonCheck, true);
                    MainMenuButtonPlay.texture = MainMenuButtonPlayLit;
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(buttonClicked(false, MainMenuButtonPlay));
                    isMultiPlayerGame = false;
                    StartCoroutine_Auto(closeMainMenuAndStartGame(holdGameModeForMainMenu, false));
                    // The lit texture stays on for half a second before it is restored. The yield
                    // break then ends this pass and skips the rest of the menu checks.
                    yield return new WaitForSeconds(0.5f);
                    MainMenuButtonPlay.texture = MainMenuButtonPlayNormal;
                    yield break;
                }
                playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
                StartCoroutine_Auto(showNoMorePlaysMessage());
            }
            else if (hitButton(MainMenuButtonSingle, false))
            {
                if (!canPlayITB && !canPlayOS && !canPlay3PS)
                {
                    playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
                    StartCoroutine_Auto(showNoMorePlaysMessage());
                }
                else
                {
                    MainMenuButtonSingle.texture = MainMenuButtonSingleLit;
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(buttonClicked(false, MainMenuButtonSingle));
                    isMultiPlayerGame = false;
                    StartCoroutine_Auto(closeMainMenuAndStartGame(holdGameModeForMainMenu, false));
                    yield return new WaitForSeconds(0.5f);
                    MainMenuButtonSingle.texture = MainMenuButtonSingleNormal;
                }
            }
            else if (hitButton(MainMenuButtonMulti, false))
            {
                if (!canPlayITB && !canPlayOS && !canPlay3PS)
                {
                    playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
                    StartCoroutine_Auto(showNoMorePlaysMessage());
                }
                else
                {
                    MainMenuButtonMulti.texture = MainMenuButtonMultiLit;
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(buttonClicked(false, MainMenuButtonMulti));
                    // Multiplayer dims the background and shows the progress wheel for one second
                    // before the game starts. The lit texture is reset after 0.3 s.
                    isMultiPlayerGame = true;
                    yield return new WaitForSeconds(0.3f);
                    MainMenuButtonMulti.texture = MainMenuButtonMultiNormal;
                    setBackgroundAlpha(DarkBackground, 0.35f);
                    DarkBackground.enabled = true;
                    StartCoroutine_Auto(showProgressWheel(false, 2f, 1f));
                    yield return new WaitForSeconds(1f);
                    stopProgressWheel(true);
                    StartCoroutine_Auto(closeMainMenuAndStartGame(holdGameModeForMainMenu, false));
                }
            }
            // The scores button opens a sub-row of buttons. While that row is shown, only the
            // close, trophy, global and local buttons in it are checked.
            if (!scoresButtonsAreDisplayed)
            {
                if (hitButton(MainMenuScoresButton, false))
                {
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(buttonClicked(true, MainMenuScoresButton));
                    showScoresButtons(true);
                }
            }
            else
            {
                if (hitButton(MainMenuScoresButtonClose, false))
                {
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(buttonClicked(true, MainMenuScoresButtonClose));
                    showScoresButtons(false);
                }
                if (hitButton(MainMenuButtonTrophy, false))
                {
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(buttonClicked(true, MainMenuButtonTrophy));
                    setBackgroundAlpha(DarkBackground, 0.35f);
                    DarkBackground.enabled = true;
                    StartCoroutine_Auto(showProgressWheel(false, 2f, 1f));
                    yield return new WaitForSeconds(1f);
                    // Android builds show achievements through showHighScores. Other builds open
                    // the GameCenterBinding achievements view.
                    if (isAndroidVersion)
                    {
                        showHighScores("achievements");
                    }
                    else
                    {
                        GameCenterBinding.showAchievements();
                    }
                    stopProgressWheel(true);
                    DarkBackground.enabled = false;
                    MenuButtonPressed = false;
                }
                if (hitButton(MainMenuButtonGlobalHS, false))
                {
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(buttonClicked(true, MainMenuButtonGlobalHS));
                    setBackgroundAlpha(DarkBackground, 0.35f);
                    DarkBackground.enabled = true;
                    // The progress wheel is shown for one second before the leaderboard opens. The
                    // background stays dimmed for one more second after the wheel stops.
                    StartCoroutine_Auto(showProgressWheel(true, 1.2f, 1f));
                    yield return new WaitForSeconds(1f);
                    if (isAndroidVersion)
                    {
                        showHighScores("global");
                    }
                    else
                    {
                        GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
                    }
                    stopProgressWheel(true);
                    yield return new WaitForSeconds(1f);
                    MenuButtonPressed = false;
                    DarkBackground.enabled = false;
                }
                if (hitButton(MainMenuButtonLocalHS, false))
                {
                    StartCoroutine_Auto(buttonClicked(true, MainMenuButtonLocalHS));
                    MenuButtonPressed = true;
                    setBackgroundAlpha(DarkBackground, 0.35f);
                    DarkBackground.enabled = true;
                    StartCoroutine_Auto(showProgressWheel(false, 2f, 1f));
                    yield return new WaitForSeconds(1f);
                    // On builds other than Android, local scores open on the In The Bonus tab. The
                    // tab texture is set before showLocalHighscores starts.
                    if (isAndroidVersion)
                    {
                        showHighScores("local");
                    }
                    else
                    {
                        HighScoresButtonsDisplay.texture = HighScoresButtonDownInTheBonus;
                        StartCoroutine_Auto(showLocalHighscores());
                    }
                    stopProgressWheel(true);
                    yield return new WaitForSeconds(1.5f);
                    DarkBackground.enabled = false;
                }
            }
            if (isFreeVersion && hitButton(MainMenuButtonBuy, false))
            {
                StartCoroutine_Auto(buttonClicked(true, MainMenuButtonBuy));
                string[] theBuyAction = null;
                // BuyAction is split on '|' and field 1 is passed to Application.OpenURL. The
                // string therefore needs at least two fields, for example "URL|<address>|0|0"
                // gives the address.
                theBuyAction = BuyAction.Split("|"[0]);
                Application.OpenURL(theBuyAction[1]);
                hitButton(MainMenuLastButtonCheck, true);
            }
        }
        // The purchased-prizes button is checked before the prizes button, and only one of them is
        // handled per pass. Both dim the background to 0.5, wait 0.4 s, and open showPrizes with 1
        // or 2.
        if (hitButton(MainMenuButtonPurchasedPrizes, false))
        {
            MenuButtonPressed = true;
            lastCheckForCycle = true;
            // touchingScreen is cleared so the touch that opened prizes does not carry over.
            touchingScreen = false;
            StartCoroutine_Auto(buttonClicked(true, MainMenuButtonPrizes));
            setBackgroundAlpha(DarkBackground, 0.5f);
            DarkBackground.enabled = true;
            yield return new WaitForSeconds(0.4f);
            showPrizes(1);
            yield return new WaitForSeconds(1f);
            DarkBackground.enabled = false;
            yield break;
        }
        else if (hitButton(MainMenuButtonPrizes, false))
        {
            MenuButtonPressed = true;
            lastCheckForCycle = true;
            touchingScreen = false;
            StartCoroutine_Auto(buttonClicked(true, MainMenuButtonPrizes));
            setBackgroundAlpha(DarkBackground, 0.5f);
            DarkBackground.enabled = true;
            yield return new WaitForSeconds(0.4f);
            showPrizes(2);
            yield return new WaitForSeconds(1f);
            DarkBackground.enabled = false;
            yield break;
        }
        // Only one message type is handled per pass, in this order: the auto message, then the
        // holiday message, then news, credits and the free/no-more-plays messages.
        if (showingAutoMessage)
        {
            if (hitButton(MessageCloseButton, false))
            {
                StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
                MenuButtonPressed = true;
                StartCoroutine_Auto(slideMessageGroup("back", false));
                enableMessageGroupFields(false, false, false);
                if (isAndroidVersion)
                {
                    // Random.Range with ints excludes the upper bound, so this returns 1 or 2.
                    // That gives about an even chance of replacing the next news item with a rate
                    // request. The request is offered only if the game has not been rated and, on
                    // Android, only when isForAmazon is false.
                    if (UnityEngine.Random.Range(1, 3) == 1 && GameHasBeenRated == 0 && !isForAmazon)
                    {
                        MessageNewsTexture = MessageNewsTextureDefaultAndroid;
                        // The action string has the form "URL|<store page for
                        // AppStoreOrAndroidMarketID>|0|0", which matches the '|' layout that
                        // performMessageAction and the buy button use.
                        MessageNewsAction = RuntimeServices.op_Addition(RuntimeServices.op_Addition("URL|http://market.android.com/details?id=", AppStoreOrAndroidMarketID), "|0|0");
                        GameRateRequest = true;
                    }
                    else
                    {
                        // Otherwise the news slot falls back to the default texture with no
                        // action.
                        MessageNewsTexture = MessageNewsTextureMoreStuff;
                        MessageNewsAction = string.Empty;
                    }
                }
                else if (UnityEngine.Random.Range(1, 3) == 1 && GameHasBeenRated == 0)
                {
                    MessageNewsTexture = MessageNewsTextureDefaultiOS;
                    MessageNewsAction = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("URL|http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=", AppStoreOrAndroidMarketID), "&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8"), "|0|0");
                    GameRateRequest = true;
                }
                else
                {
                    MessageNewsTexture = MessageNewsTextureMoreStuff;
                    MessageNewsAction = string.Empty;
                }
                showingAutoMessage = false;
                DarkBackground.enabled = false;
                MenuButtonPressed = false;
            }
        }
        else if (showingHappyHolidaysMessage)
        {
            if (hitButton(MessageCloseButton, false))
            {
                StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
                MenuButtonPressed = true;
                StartCoroutine_Auto(slideMessageGroup("back", false));
                enableMessageGroupFields(false, false, false);
                MessageNewsTexture = MessageNewsTextureMoreStuff;
                MessageNewsAction = string.Empty;
                showingHappyHolidaysMessage = false;
                DarkBackground.enabled = false;
                MenuButtonPressed = false;
            }
        }
        else
        {
            // The news icon toggles the news panel, opening it when hidden and closing it when
            // shown.
            if (hitButton(MainMenuButtonNewsIcon, false))
            {
                StartCoroutine_Auto(buttonClicked(true, MainMenuButtonNewsIcon));
                MenuButtonPressed = true;
                if (!showingNews)
                {
                    StartCoroutine_Auto(showNews());
                }
                else
                {
                    StartCoroutine_Auto(closeNews());
                }
            }
            if (showingNews)
            {
                if (hitButton(MessageTextureButton, false))
                {
                    StartCoroutine_Auto(buttonClicked(true, MessageTextureButton));
                    // Taps on the news image are ignored while news is loading. The yield break
                    // also ends this pass before the close and checkbox checks.
                    if (loadingNews)
                    {
                        yield break;
                    }
                    if (newsLoaded)
                    {
                        performMessageAction();
                    }
                }
                if (hitButton(MessageCloseButton, false))
                {
                    StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(closeNews());
                }
                if (hitButton(MessageDoNotShowAgainCheckbox, false))
                {
                    StartCoroutine_Auto(buttonClicked(true, MessageDoNotShowAgainCheckbox));
                    // The checkbox state is read from the current texture's name, so the unchecked
                    // texture asset must be named "Unchecked" for the toggle to work.
                    if (MessageDoNotShowAgainCheckbox.texture.name == "Unchecked")
                    {
                        MessageDoNotShowAgainCheckbox.texture = MessageDoNotShowAgainCheckboxChecked;
                    }
                    else
                    {
                        MessageDoNotShowAgainCheckbox.texture = MessageDoNotShowAgainCheckboxUnchecked;
                    }
                }
            }
            if (showingCredits && hitButton(MessageCloseButton, false))
            {
                StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
                MenuButtonPressed = true;
                StartCoroutine_Auto(closeCredits());
            }
            if (isShowingFreeMessage || isShowingNoMorePlaysMessage)
            {
                if (hitButton(MessageTextureButton, false))
                {
                    StartCoroutine_Auto(buttonClicked(true, MessageTextureButton));
                    // Both the free message and the no-more-plays message send their image tap to
                    // the buy action.
                    MessageAction = BuyAction;
                    performMessageAction();
                }
                if (hitButton(MessageCloseButton, false))
                {
                    StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(slideMessageGroup("back", false));
                    // Closing the free-version message starts the selected game, and the message
                    // fields stay active for one more second while the group slides away. Closing
                    // the no-more-plays message only resets the menu state.
                    if (!isShowingNoMorePlaysMessage)
                    {
                        StartCoroutine_Auto(closeMainMenuAndStartGame(holdGameModeForMainMenu, true));
                        isShowingFreeMessage = false;
                        yield return new WaitForSeconds(1f);
                        enableMessageGroupFields(false, false, false);
                    }
                    else
                    {
                        isShowingNoMorePlaysMessage = false;
                        isShowingFreeMessage = false;
                        enableMessageGroupFields(false, false, false);
                        DarkBackground.enabled = false;
                        MenuButtonPressed = false;
                    }
                }
            }
        }
        // Runs at the end of every pass that did not exit early.
        hitButton(MainMenuLastButtonCheck, true);
    }

    public virtual IEnumerator updateForOptions()
    {
        // Returns resetroutine's enumerator directly, so the caller iterates that routine itself.
        return resetroutine();
    }

    public virtual void updateForPrizes()
    {
    }

    public virtual void updateForStore()
    {
    }

    /// <summary>
    /// Negative counts are clamped to 0 and stored back. Only exactly 1 uses the singular form, so
    /// 0 gives "You have 0 plays left." The same text goes to the main menu and game-over labels.
    /// </summary>
    public virtual void updatePlaysLeftText()
    {
        if (timesLeft < 0)
        {
            timesLeft = 0;
        }
        if (timesLeft == 1)
        {
            MainMenuTimesLeftText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("You have ", timesLeft), " play left.");
            GameOverTimesLeft.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("You have ", timesLeft), " play left.");
        }
        else
        {
            MainMenuTimesLeftText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("You have ", timesLeft), " plays left.");
            GameOverTimesLeft.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("You have ", timesLeft), " plays left.");
        }
    }

    /// <summary>
    /// Left-pads the score to three digits: 7 becomes "007" after the first check, 42 becomes
    /// "042", and 123 or longer is left as is. After one-digit padding the length is 3, so the
    /// two-digit check does not add another zero.
    /// </summary>
    public virtual void updateScore()
    {
        string paddedScore = TotalScore.ToString();
        if (Extensions.get_length(paddedScore) == 1)
        {
            paddedScore = RuntimeServices.op_Addition("00", paddedScore);
        }
        if (Extensions.get_length(paddedScore) == 2)
        {
            paddedScore = RuntimeServices.op_Addition("0", paddedScore);
        }
        scoreText.text = paddedScore;
    }

    /// <summary>
    /// timeLeft is clamped to 0 and stored back before display. It is padded the same way as the
    /// score, so 9 shows as "009".
    /// </summary>
    public virtual void updateTime(bool playAudio)
    {
        if (timeLeft < 0)
        {
            timeLeft = 0;
        }
        string paddedTime = timeLeft.ToString();
        if (Extensions.get_length(paddedTime) == 1)
        {
            paddedTime = RuntimeServices.op_Addition("00", paddedTime);
        }
        if (Extensions.get_length(paddedTime) == 2)
        {
            paddedTime = RuntimeServices.op_Addition("0", paddedTime);
        }
        timeText.text = paddedTime;
        // The timer tick plays only while time remains and the caller asks for audio, so the
        // display can be refreshed silently.
        if (timeLeft > 0)
        {
            if (playAudio)
            {
                playTimerSound();
            }
        }
    }

    /// <summary>
    /// Pausing is ignored once time has run out, and after the 25th ball of a three-point shootout.
    /// Otherwise gameIsPaused is toggled. If it ends up true, or pauseTheGame forces a pause, the
    /// pause path runs and leaves it true. Example: already paused with pauseTheGame true, the
    /// toggle gives false, the pause path sets it back to true, and the method returns while still
    /// paused.
    /// </summary>
    public virtual void updatePause(bool pauseTheGame, bool showPausedMessage, bool pauseAudio)
    {
        if (timeLeft < 1 || (CurrentGameMode == GMThreePointShootout && ballCtr == 25))
        {
            return;
        }
        gameIsPaused = !gameIsPaused;
        if (gameIsPaused || pauseTheGame)
        {
            if (showPausedMessage)
            {
                GamePauseButton.texture = GameResumeTexture;
            }
            if (pauseAudio)
            {
                if (isPlayingCrowdNoise && crowdSoundAudioSource != null)
                {
                    crowdSoundAudioSource.Pause();
                }
                if (isPlayingBonusAudio)
                {
                    bonusSoundAudioSource.Pause();
                }
            }
            // This reassignment is what keeps a forced pause paused after the toggle above.
            gameIsPaused = true;
            // In Old School double-points mode, moving baskets are stopped on pause and restarted
            // on resume.
            if (CurrentGameMode == GMOldSchool && oldSchoolGameMode == OSGameModeDoublePoints)
            {
                sendMessageToHoops("setBasketsMoving", false, 0f, string.Empty);
            }
            if (showPausedMessage)
            {
                StartCoroutine_Auto(flashGamePaused());
            }
        }
        // Past this point the game is resuming, so the pause texture and any paused sources are
        // restored.
        if (gameIsPaused)
        {
            return;
        }
        GamePauseButton.texture = GamePauseTexture;
        if (pauseAudio)
        {
            if (isPlayingCrowdNoise && crowdSoundAudioSource != null)
            {
                crowdSoundAudioSource.Play();
            }
            if (isPlayingBonusAudio)
            {
                bonusSoundAudioSource.Play();
            }
        }
        // The resume check reads holdGameModeForPause, while the pause check reads
        // CurrentGameMode.
        if (holdGameModeForPause == GMOldSchool && oldSchoolGameMode == OSGameModeDoublePoints)
        {
            sendMessageToHoops("setBasketsMoving", true, 0f, string.Empty);
        }
    }

    /// <summary>
    /// nextBallCount is one past threePointShootoutBallCtr, the in-rack count that
    /// updateThreePointShootoutBaskets resets to 0. When it reaches 5, the next ball is the money
    /// ball, and the current scoreboard text is saved to holdScoreboardMessage before the warning
    /// replaces it. ballCtrUpdated is set on every call, in any mode.
    /// </summary>
    public virtual void updateMessage()
    {
        float nextBallCount = threePointShootoutBallCtr + 1;
        if (CurrentGameMode == GMThreePointShootout || holdGameModeForPause == GMThreePointShootout)
        {
            if (nextBallCount == 5f)
            {
                holdScoreboardMessage = scoreboardScript.messageGUIText.text;
                displayStaticMessage(true, "MONEY BALL NEXT!", Color.green, false, 0f);
            }
            else
            {
                string rackNumber = "1";
                bool showRackMessage = false;
                // A rack starts every five balls: ballCtr 0, 5, 10, 15 and 20 give racks 1 to 5.
                // Any other count shows no rack message.
                if (ballCtr == 0)
                {
                    showRackMessage = true;
                    rackNumber = "1";
                }
                if (ballCtr == 5)
                {
                    showRackMessage = true;
                    rackNumber = "2";
                }
                if (ballCtr == 10)
                {
                    showRackMessage = true;
                    rackNumber = "3";
                }
                if (ballCtr == 15)
                {
                    showRackMessage = true;
                    rackNumber = "4";
                }
                if (ballCtr == 20)
                {
                    showRackMessage = true;
                    rackNumber = "5";
                }
                if (showRackMessage)
                {
                    StartCoroutine_Auto(flash3PTShootoutMessage(true, rackNumber));
                }
            }
        }
        ballCtrUpdated = true;
    }

    /// <summary>
    /// Reskins balls 1 to 6 in ballScriptArray, leaving index 0 unchanged. The image ball is also
    /// updated, with true as its second argument.
    /// </summary>
    public virtual void updateBallSkins(float ballSkin)
    {
        for (int i = 1; i < 7; i++)
        {
            ballScriptArray[i].setBallType(ballSkin, false);
        }
        ballImageScriptObj.setBallType(ballSkin, true);
    }

    /// <summary>
    /// Only the money ball advances the shootout, and only when moneyBallNumber is positive. At 25
    /// or more balls, the game ends by zeroing timeLeft. Otherwise the current rack's hoop is
    /// hidden and the next one is shown.
    /// </summary>
    public virtual void updateThreePointShootoutBaskets(BallScript curBallScript)
    {
        int hoopIndex = default(int);
        if (curBallScript.ballNumber != moneyBallNumber)
        {
            return;
        }
        if (moneyBallNumber > 0)
        {
            if (ballCtr >= 25)
            {
                timeLeft = 0;
            }
            else
            {
                // Hoop scripts 1 to 5 are searched for the one whose threePointBasketNumber
                // matches the current rack. The first match is moved out of sight.
                for (hoopIndex = 1; hoopIndex < 6; hoopIndex++)
                {
                    if (hoopScriptArray[hoopIndex].threePointBasketNumber == cur3PtHoopNo)
                    {
                        hoopScriptArray[hoopIndex].moveBasketOutOfSight(true, false, 0.08f);
                        break;
                    }
                }
                // Integer division maps the ball count to the rack: ballCtr 10 gives 10 / 5 + 1 =
                // 3, so hoop 3 is brought into view.
                cur3PtHoopNo = ballCtr / 5 + 1;
                for (hoopIndex = 1; hoopIndex < 6; hoopIndex++)
                {
                    if (hoopScriptArray[hoopIndex].threePointBasketNumber == cur3PtHoopNo)
                    {
                        hoopScriptArray[hoopIndex].moveBasketOutOfSight(false, false, 0.08f);
                        break;
                    }
                }
                sendMessageToHoops("setCurrentThreePointBasket", false, cur3PtHoopNo, string.Empty);
                // A bonus clip plays only if more than one second remains. bonusTypeCtr cycles
                // through 1 to 4 and wraps back to 1 once it passes 4, and
                // restartGameBackgroundSound is timed to the clip's length.
                if (timeLeft > 1)
                {
                    if (bonusTypeCtr > 4)
                    {
                        bonusTypeCtr = 1;
                    }
                    if (bonusTypeCtr == 1)
                    {
                        playAudioClip(bonus1Audio, Vector3.zero, SoundFXVolume, false);
                        StartCoroutine_Auto(restartGameBackgroundSound(bonus1Audio.length));
                    }
                    if (bonusTypeCtr == 2)
                    {
                        playAudioClip(bonus2Audio, Vector3.zero, SoundFXVolume, false);
                        StartCoroutine_Auto(restartGameBackgroundSound(bonus2Audio.length));
                    }
                    if (bonusTypeCtr == 3)
                    {
                        playAudioClip(bonus3Audio, Vector3.zero, SoundFXVolume, false);
                        StartCoroutine_Auto(restartGameBackgroundSound(bonus3Audio.length));
                    }
                    if (bonusTypeCtr == 4)
                    {
                        playAudioClip(bonus4Audio, Vector3.zero, SoundFXVolume, false);
                        StartCoroutine_Auto(restartGameBackgroundSound(bonus4Audio.length));
                    }
                    bonusTypeCtr++;
                }
            }
            // Resets the in-rack count so updateMessage's money-ball warning fires again at the
            // next rack's fifth ball.
            threePointShootoutBallCtr = 0;
        }
    }

    /// <summary>
    /// Updates one prize record, a "~"-separated string read through the currentPrize* field
    /// indexes, and writes it to both Prizes and PlayerPrefs key "Prize" + number. Records are
    /// rebuilt as quantity, type, info and a trailing 1 or 0 flag. Type "3" reads its info as extra
    /// game time. Type "2" keeps only this prize flagged. Type "1" with new info can clear other
    /// type-1 prizes that share it.
    /// </summary>
    public virtual void usePrize(int prizeNo, string additionalInfo)
    {
        string[] prizeParts = null;
        string[] otherPrizeParts = null;
        string prizeData = null;
        bool releaseOtherPrizes = default(bool);
        prizeParts = Prizes[prizeNo].Split("~"[0]);
        int prizeIndex;
        if (prizeParts[currentPrizeCustomPrizeType] == "3")
        {
            // parseInt turns the stored info field into extraTimeForGame, and holdPrizeNo records
            // which prize supplied it.
            extraTimeForGame = UnityBuiltins.parseInt(prizeParts[currentPrizeAdditionalInfo]);
            holdPrizeNo = prizeNo;
            prizeData = prizeParts[currentPrizeQuantity] + "~" + prizeParts[currentPrizeCustomPrizeType] + "~" + prizeParts[currentPrizeAdditionalInfo] + "~1";
            PlayerPrefs.SetString(RuntimeServices.op_Addition("Prize", prizeNo), prizeData);
            Prizes[prizeNo] = prizeData;
        }
        else
        {
            // Non-empty additionalInfo replaces the stored info field. For type "1", info "0" sets
            // the flag to 0 and any other value sets it to 1. Either way, the release pass below
            // runs.
            if (additionalInfo != string.Empty)
            {
                if (prizeParts[currentPrizeCustomPrizeType] == "1")
                {
                    prizeData = ((!(additionalInfo == "0")) ? (prizeParts[currentPrizeQuantity] + "~" + prizeParts[currentPrizeCustomPrizeType] + "~" + additionalInfo + "~1") : (prizeParts[currentPrizeQuantity] + "~" + prizeParts[currentPrizeCustomPrizeType] + "~" + additionalInfo + "~0"));
                    releaseOtherPrizes = true;
                }
                else
                {
                    prizeData = prizeParts[currentPrizeQuantity] + "~" + prizeParts[currentPrizeCustomPrizeType] + "~" + additionalInfo + "~1";
                }
            }
            else
            {
                // With empty additionalInfo, the stored info is kept and the prize is flagged 1.
                prizeData = prizeParts[currentPrizeQuantity] + "~" + prizeParts[currentPrizeCustomPrizeType] + "~" + prizeParts[currentPrizeAdditionalInfo] + "~1";
            }
            PlayerPrefs.SetString(RuntimeServices.op_Addition("Prize", prizeNo), prizeData);
            Prizes[prizeNo] = prizeData;
            // For type "2", every other type "2" prize is rewritten with flag 0 while keeping its
            // quantity and info. This leaves the prize just used as the only one of that type
            // flagged.
            if (prizeParts[currentPrizeCustomPrizeType] == "2")
            {
                prizeIndex = 0;
                while (prizeIndex < totalPrizes)
                {
                    otherPrizeParts = Prizes[prizeIndex].Split("~"[0]);
                    if (prizeParts[currentPrizeCustomPrizeType] == otherPrizeParts[currentPrizeCustomPrizeType] && prizeIndex != prizeNo)
                    {
                        prizeData = otherPrizeParts[currentPrizeQuantity] + "~" + otherPrizeParts[currentPrizeCustomPrizeType] + "~" + otherPrizeParts[currentPrizeAdditionalInfo] + "~0";
                        PlayerPrefs.SetString(RuntimeServices.op_Addition("Prize", prizeIndex), prizeData);
                        Prizes[prizeIndex] = prizeData;
                    }
                    prizeIndex++;
                }
            }
        }
        // Only the type "1" branch with non-empty additionalInfo reaches the release pass.
        if (!releaseOtherPrizes)
        {
            return;
        }
        prizeIndex = 0;
        while (prizeIndex < totalPrizes)
        {
            prizeParts = Prizes[prizeIndex].Split("~"[0]);
            // Each other type "1" prize is reset to quantity~1~0~0 if its info equals the new
            // non-zero info, or if its info is "0" while flagged 1. For example, using prize 2
            // with "4" resets prize 5 stored as "q~1~4~1". The two conditions cannot both hold, so
            // each prize is written at most once.
            if (prizeIndex != prizeNo && prizeParts[currentPrizeCustomPrizeType] == "1")
            {
                if (prizeParts[currentPrizeAdditionalInfo] == additionalInfo && prizeParts[currentPrizeAdditionalInfo] != string.Empty && prizeParts[currentPrizeAdditionalInfo] != "0")
                {
                    prizeData = prizeParts[currentPrizeQuantity] + "~" + prizeParts[currentPrizeCustomPrizeType] + "~0~0";
                    PlayerPrefs.SetString(RuntimeServices.op_Addition("Prize", prizeIndex), prizeData);
                    Prizes[prizeIndex] = prizeData;
                }
                if (prizeParts[currentPrizeAdditionalInfo] == "0" && prizeParts[currentPrizeInUse] == "1")
                {
                    prizeData = prizeParts[currentPrizeQuantity] + "~" + prizeParts[currentPrizeCustomPrizeType] + "~0~0";
                    PlayerPrefs.SetString(RuntimeServices.op_Addition("Prize", prizeIndex), prizeData);
                    Prizes[prizeIndex] = prizeData;
                }
            }
            prizeIndex++;
        }
    }

    public virtual void Main()
    {
    }
}
