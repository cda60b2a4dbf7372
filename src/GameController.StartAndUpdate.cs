/*
 * Starts games, slides the game-over and pause panels in and out, adds finished games to per-mode
 * statistics, and handles input for the playing, paused, chat-message and disconnect states. The
 * IEnumerator methods are coroutines that pace animations with WaitForSeconds. The update methods
 * test buttons with hitButton and start those coroutines, setting MenuButtonPressed to true; some
 * coroutines clear it again after their waits. startNewGame resets the per-game state and either
 * runs the countdown and starts checkTime, or shows a start message and leaves updateForGame to
 * wait for a tap, which calls startNewGame(true). Mode changes go through CurrentGameMode and the
 * holdGameModeFor* fields, which save the mode while a message is shown.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class GameController : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Coroutine that animates the game-over panel. Only the exact string "back" slides it out; any
    /// other value, null included, takes the slide-in path. It ends by clearing MenuButtonPressed
    /// after a final 0.5 second wait.
    /// </summary>
    public virtual System.Collections.IEnumerator slideGameOverGroup(System.String dirToSlide)
    {
        if (String.Equals(dirToSlide, "back"))
        {
            slideObject(GameOverGroup, "back", true);
            // These ifs have no braces, so the else-if and else pair with the inner
            // multiPlayerCount test. Nothing here runs in a single-player game. Any count other
            // than 2 or 3 falls through to group 1 alone.
            if (isMultiPlayerGame)
                if (multiPlayerCount == 3)
                {
                    GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                    GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(false);
                    GameCenterMultiPlayer3GroupScript.enableMultiPlayerFields(false);
                    // position is a Vector3 struct, so it has to be read, changed and assigned
                    // back; setting .x on the property directly would not move the group.
                    UnityEngine.Vector3 groupPosition = GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.x = 0;
                    GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                }
                else if (multiPlayerCount == 2) { GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false); GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(false); }
                else GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
        }
        else
        {
            if (isMultiPlayerGame)
            {
                // All three group scripts are checked here, whatever multiPlayerCount is, and chat
                // is turned back on for each one whose status is ChatStatusChatOn.
                if (GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerChatStatus == ChatStatusChatOn) GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerChat.enabled = true; if (GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerChatStatus == ChatStatusChatOn) GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerChat.enabled = true; if (GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerChatStatus == ChatStatusChatOn) GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerChat.enabled = true;
                // Every visible player group gets this same y value, so the groups line up in one
                // row across the top.
                System.Single yPos = 0.98f;
                // Three players: group 2 goes to x -0.33, group 1 to 0 and group 3 to 0.33, evenly
                // spaced around the centre. Fields stay disabled while the panel moves and are
                // re-enabled after the wait below.
                if (multiPlayerCount == 3)
                {
                    GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                    GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(false);
                    GameCenterMultiPlayer3GroupScript.enableMultiPlayerFields(false);
                    UnityEngine.Vector3 groupPosition = GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.x = 0;
                    GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.y = yPos;
                    GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.x = -0.33f;
                    GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.y = yPos;
                    GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.x = 0.33f;
                    GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.y = yPos;
                    GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                }
                else if (multiPlayerCount == 2)
                {
                    // Two players: group 1 goes to x -0.17 and group 2 to 0.17, placed
                    // symmetrically about 0.
                    GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                    GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(false);
                    UnityEngine.Vector3 groupPosition = GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.x = -0.17f;
                    GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.y = yPos;
                    GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.x = 0.17f;
                    GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.y = yPos;
                    GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                }
                else
                {
                    // One player, or any count other than 2 or 3: group 1 alone goes to the
                    // centre.
                    GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                    UnityEngine.Vector3 groupPosition = GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.x = 0;
                    GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                    groupPosition = GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    groupPosition.y = yPos;
                    GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = groupPosition;
                }

                // The fields were disabled above so they are not shown while the panel is moving.
                // The 0.7 second wait lets the slide finish before they come back.
                slideObject(GameOverGroup, "forward", true);
                yield return new UnityEngine.WaitForSeconds(0.7f);
                // Re-enables the same set of groups that was disabled above, chosen by the same
                // count test.
                if (multiPlayerCount == 3) { GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(true); GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(true); GameCenterMultiPlayer3GroupScript.enableMultiPlayerFields(true); } else if (multiPlayerCount == 2) { GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(true); GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(true); } else GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(true);
                playAudioClip(doubleBonusBasketMadeSound, UnityEngine.Vector3.zero, SoundFXVolume, false);
            }
            else
            {
                // In single-player, the controller's own enableMultiPlayerFields is used, not the
                // group scripts, and there is no delayed re-enable or sound.
                enableMultiPlayerFields(false);
                slideObject(GameOverGroup, "forward", true);
            }
        }

        // After this wait, a slide-in in multiplayer has taken about 1.2 seconds in total, and
        // other paths take 0.5 seconds. Clearing MenuButtonPressed only at the end keeps menu
        // input blocked for the whole animation.
        yield return new UnityEngine.WaitForSeconds(0.5f);
        MenuButtonPressed = false;
    }
    /// <summary>
    /// Sets gamePausedButtonsDisplayed as soon as it is called, before any animation runs. The
    /// background grows or shrinks while the menu button, restart button and instructions slide;
    /// only the menu-button call passes true. Any value other than "back" slides them in. The
    /// closing 1.5 second wait only matters to a caller that yields on this coroutine.
    /// </summary>
    public virtual System.Collections.IEnumerator slideGamePausedButtons(System.String dirToSlide)
    {
        if (String.Equals(dirToSlide, "back"))
        {
            gamePausedButtonsDisplayed = false;
            growObject(GamePausedBackground.transform, "back", false);
            slideObject(GamePausedButtonMenu.transform, "back", true);
            slideObject(GamePausedButtonRestart.transform, "back", false);
            slideObject(GamePausedInstructions.transform, "back", false);
        }
        else
        {
            gamePausedButtonsDisplayed = true;
            growObject(GamePausedBackground.transform, "forward", false);
            slideObject(GamePausedButtonMenu.transform, "forward", true);
            slideObject(GamePausedButtonRestart.transform, "forward", false);
            slideObject(GamePausedInstructions.transform, "forward", false);
        }

        yield return new UnityEngine.WaitForSeconds(1.5f);
    }
    public virtual System.Collections.IEnumerator startMovingTargetBonus()
    {
        // The integer overload of Random.Range excludes its upper bound, so curHoopNo is between 1
        // and 5. That matches the 1-based hoop slots used by the loop.
        curHoopNo = UnityEngine.Random.Range(1, 6);

        // Hides the four hoops that were not picked. Slot 0 of hoopScriptArray is never touched
        // here.
        for (System.Int32 hoopNo = 1; hoopNo < 6; hoopNo++)
        {
            if (hoopNo != curHoopNo) hoopScriptArray[hoopNo].moveBasketOutOfSight(true, false, 0.1f);
        }

        // The siren coroutine is started on the chosen hoop's own script, so it runs under that
        // hoop's object and not under this controller.
        hoopScriptArray[(int)curHoopNo].StartCoroutine_Auto(hoopScriptArray[(int)curHoopNo].setSirenImage("normal"));

        // The 0.2 second pause gives the other hoops time to start moving away before the bonus
        // message and the basket sequence begin.
        yield return new UnityEngine.WaitForSeconds(0.2f);

        StartCoroutine_Auto(flashMovingTargetBonusMessage());
        StartCoroutine_Auto(setNextBasketForMovingTarget(true));
    }
    /// <summary>
    /// Hides the menu panel texture, waits two seconds, marks the front panel as on, and then
    /// starts the flash coroutine on the menu script's own object.
    /// </summary>
    public virtual System.Collections.IEnumerator startMainMenuFlash()
    {
        mainMenuScript.panelGUITexture.enabled = false;

        yield return new UnityEngine.WaitForSeconds(2);

        mainMenuScript.frontPanelIsOn = true;

        mainMenuScript.StartCoroutine_Auto(mainMenuScript.flashMainMenu());
    }
    /// <summary>
    /// showCountdown is an object and is converted with RuntimeServices.ToBool, so any value that
    /// converts to false takes the no-countdown branch at the end.
    /// </summary>
    public virtual System.Collections.IEnumerator startNewGame(System.Object showCountdown)
    {
        if (topEmitter) fireTopEmitter(false, "tickets");

        // On a multiplayer game with chat available and ChatMessageShown at 0, the chat notice is
        // shown instead and the method stops. The current mode is saved so updateForChatMessage
        // can restore it and call startNewGame(true) again once the notice is closed.
        if (isMultiPlayerGame && canChat && ChatMessageShown == 0)
        {
            ChatOff.enabled = true;
            ChatOn.enabled = false;
            holdGameModeForChatMessage = CurrentGameMode;
            showChatMessage();
            yield break;
        }

        DarkBackground.enabled = false;

        // Per-game counters and flags are reset before anything is shown, because updateScore and
        // totalStats read them later.
        cleanSweepCtr = 0;
        scoredBallCtr = 0;
        TotalBasketsMade = 0;
        TotalBonuses = 0;
        TotalBalls = 0;
        currentAchievement = -1;
        IsGlobalHighScore = false;

        // Real time since startup, not scaled game time. totalStats subtracts this value to get
        // the game's length.
        GameStartedTime = UnityEngine.Time.realtimeSinceStartup;

        buttonCheckMax = 10;
        buttonCheckCtr = 0;

        mainMenuMusicAudioSource.Pause();

        sendMessageToHoops("inBonus", false, 0, String.Empty);

        gameStarted = true;
        gameOver = false;
        gameIsPaused = false;
        // cancelTimer stays true through the countdown. It is set to false only just before
        // checkTime is started, in the countdown branch.
        cancelTimer = true;
        draggingBall = false;
        gameOverAudioHasBeenPlayed = false;
        holdGameModeForPause = 0;

        TotalScore = 0;
        flipMessage = false;
        bonusType = 99;

        lastShotTime = UnityEngine.Time.realtimeSinceStartup;

        updateScore();

        skinMachineAndBall();

        // Each mode's setup message goes to the hoops separately. In The Bonus also prepares the
        // spell-shot word, and Old School passes oldSchoolGameMode as its value.
        if (CurrentGameMode == GMThreePointShootout) sendMessageToHoops("setupForThreePointShootout", false, 1, String.Empty);
        if (CurrentGameMode == GMInTheBonus)
        {
            sendMessageToHoops("setupForInTheBonus", false, 0, String.Empty);
            setupSpellShotWord();
        }
        if (CurrentGameMode == GMOldSchool) sendMessageToHoops("setupForOldSchool", false, oldSchoolGameMode, String.Empty);


        ballImage.renderer.enabled = true;
        ballImageDesc.enabled = true;
        ballImageScriptObj.setBallType(currentDefaultBallType, true);

        System.String[] retInfo = null;
        // getPrizeInfo returns a string array. The prizeName index picks the label shown under the
        // ball image.
        retInfo = PrizeControlScript.getPrizeInfo((int)currentDefaultBallType);
        ballImageDesc.text = retInfo[prizeName];

        sendMessageToHoops("darkenHoop", false, 0, String.Empty);
        if (CurrentGameMode == GMOldSchool) sendMessageToHoops("hideSiren", false, 0, String.Empty);

        // The machine darkening layer is shown exactly when showDarkBackground is false, so this
        // sets its renderer to the opposite of that flag.
        machineDarkenBackground.renderer.enabled = !showDarkBackground;
        gameLighting.enabled = true;

        updateTime(false);
        BonusCtr = 0;
        ballCtr = 0;
        ballsCompleted = 0;
        threePointShootoutBallCtr = 0;

        timeStartWaitForBallsToFinish = 0;
        GamePauseButton.texture = GamePauseTexture;
        GamePauseButton.enabled = true;

        multiPlayerGameCheckingForGameOver = false;
        multiPlayerGameOver = false;

        GamePausedButtonRestart.texture = GamePausedRestartTexture;
        GameOverButtonPlayAgain.texture = GameOverRestartTexture;
        GameOverMultiPlayerText.text = "Game in Progress...";
        GameOverMultiPlayerText.enabled = false;

        GameOverWaitingForMultiPlayerStart.text = String.Empty;
        GameOverWaitingForMultiPlayerStart.enabled = false;

        GameOverBackground.texture = GameOverBackgroundNormal;

        // With any skin other than the normal machine, all five hoops are moved out of sight.
        if (currentMachineSkin != prizeMachineNormal)
        {
            for (System.Int32 hoopNo = 1; hoopNo < 6; hoopNo++)
            {
                hoopScriptArray[hoopNo].moveBasketOutOfSight(true, true, 0.08f);
            }
        }

        // Only one of ChatOff and ChatOn ends up visible, and it follows the player's saved chat
        // status. If the status matches neither constant, both keep their current state.
        if (isMultiPlayerGame && canChat)
        {
            if (PlayerChatStatus == ChatStatusChatOff)
            {
                ChatOff.enabled = true;
                ChatOn.enabled = false;
            }
            if (PlayerChatStatus == ChatStatusChatOn)
            {
                ChatOff.enabled = false;
                ChatOn.enabled = true;
            }
        }

        // Game length is the mode's base time plus extraTimeForGame; for example, a base of 60
        // with 15 extra gives 75. If CurrentGameMode is none of the three modes, timeLeft and its
        // text keep their old values.
        if (CurrentGameMode == GMInTheBonus)
        {
            timeLeft = totalGameTimeInTheBonus + extraTimeForGame;
            timeText.text = timeLeft.ToString();
        }
        else if (CurrentGameMode == GMOldSchool)
        {
            timeLeft = totalGameTimeOldSchool + extraTimeForGame;
            timeText.text = timeLeft.ToString();
        }
        else if (CurrentGameMode == GMThreePointShootout)
        {
            timeLeft = totalGameTimeThreePointShootout + extraTimeForGame;
            timeText.text = timeLeft.ToString();
        }

        updateTime(false);

        // The countdown branch starts real play. The other branch, at the end of the method, only
        // prepares the table and waits for a tap.
        if (RuntimeServices.ToBool(showCountdown))
        {
            // The free version counts plays in PlayerPrefs as floats. timesLeft is stored only
            // when plays are limited, and install info is sent only when the network is reachable.
            if (isFreeVersion)
            {
                timesPlayed += 1;
                timesLeft -= 1;

                updatePlaysLeftText();

                UnityEngine.PlayerPrefs.SetFloat("timesPlayed", timesPlayed);

                if (limitNoOfPlays)
                {
                    UnityEngine.PlayerPrefs.SetFloat("timesLeft", timesLeft);

                    if (!UnityEngine.Application.internetReachability.Equals(UnityEngine.NetworkReachability.NotReachable)) PHPScript.StartCoroutine_Auto(PHPScript.updateInstallInfo());
                }
            }

            // Balls are created only once. cannotRollBall makes updateForGame return early, which
            // blocks shots during the countdown.
            if (!ballsCreated) createBalls();
            cannotRollBall = true;

            // A Unity object tests as false when it is missing or destroyed, so the looping crowd
            // source is created only when none exists. It is then played after the countdown.
            if (!crowdSoundAudioSource) playCrowdSound(crowd, UnityEngine.Vector3.zero, SoundFXVolume, true);
            playAudioClip(startGame, UnityEngine.Vector3.zero, SoundFXVolume, false);

            // Yielding on the nested coroutine holds everything below until the countdown has
            // finished.
            yield return StartCoroutine_Auto(showTheCountdown());

            playAudioClip(crowdCheerAudio, UnityEngine.Vector3.zero, SoundFXVolume, false);
            cancelTimer = false;

            StartCoroutine_Auto(checkTime());

            cannotRollBall = false;
            crowdSoundAudioSource.Play();
            isPlayingCrowdNoise = true;
            yield return new UnityEngine.WaitForSeconds(1);

            // Bonus time taken from a prize is paid for here, after play has started, by taking
            // one unit off that prize's stored quantity.
            if (extraTimeForGame > 0)
            {
                System.String[] curPrizeInfo = null;
                System.String prizeString = null;

                // "~"[0] is the character '~', so the stored prize record is split into its
                // ~-separated fields. Those fields are read by the currentPrize* index constants.
                curPrizeInfo = Prizes[(int)holdPrizeNo].Split("~"[0]);

                System.Int32 tempCnt = UnityBuiltins.parseInt(curPrizeInfo[currentPrizeQuantity]);
                tempCnt--;

                // The count never goes below zero. For example, a quantity of "0" becomes -1 and
                // is clamped back to 0.
                if (tempCnt < 0) tempCnt = 0;

                // Rebuilds the record as quantity~custom type~additional info~0. For example,
                // "3~A~B~1" becomes "2~A~B~0". The last field is always written as 0.
                prizeString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(tempCnt.ToString(), "~"), curPrizeInfo[currentPrizeCustomPrizeType]), "~"), curPrizeInfo[currentPrizeAdditionalInfo]), "~0");

                // The PlayerPrefs key is "Prize" followed by the prize number. The in-memory
                // Prizes array is updated too, so both stay the same.
                UnityEngine.PlayerPrefs.SetString(RuntimeServices.op_Addition("Prize", (System.Object)holdPrizeNo), prizeString);
                Prizes[(int)holdPrizeNo] = prizeString;
            }

            // timeLeft already includes the bonus, so clearing it here stops the next startNewGame
            // from adding it a second time.
            extraTimeForGame = 0;

            yield break;
        }

        // With no countdown, the game stays unstarted: gameStarted is false and the timer is
        // cancelled. Once the start message is shown, updateForGame watches for a tap and then
        // calls startNewGame(true).
        playAudioClip(releaseBalls, UnityEngine.Vector3.zero, SoundFXVolume, false);

        cancelTimer = true;
        gameStarted = false;
        showStartMessage();

        if (!crowdSoundAudioSource) playCrowdSound(crowd, UnityEngine.Vector3.zero, SoundFXVolume, true);

        playAudioClip(crowdCheerAudio, UnityEngine.Vector3.zero, SoundFXVolume, false);

        crowdSoundAudioSource.Play();
        isPlayingCrowdNoise = true;
    }
    /// <summary>
    /// Stops the wheel's animation and hides its renderer.
    /// </summary>
    public virtual void stopProgressWheel(System.Boolean hideBar)
    {
        progressWheelScript.stopAnimation();
        progressWheel.renderer.enabled = false;
    }
    /// <summary>
    /// Adds the finished game to one of three stat sets, chosen by HoldCurrentGameMode rather than
    /// CurrentGameMode. The three blocks follow the same rules. savePlayerPrefs runs even when no
    /// mode matches.
    /// </summary>
    public virtual void totalStats()
    {
        System.Single holdScoringPerc;

        holdScoringPerc = 0;

        if (HoldCurrentGameMode == GMInTheBonus)
        {
            TotalGamesPlayedITB++;
            TotalScoreForAllGamesITB = (System.Int32)(TotalScoreForAllGamesITB + TotalScore);
            TotalOverallBasketsMadeITB = TotalOverallBasketsMadeITB + TotalBasketsMade;
            TotalOverallBallsITB = TotalOverallBallsITB + TotalBalls;
            float minutesPlayed;
            // Elapsed real seconds divided by 60; for example, 150 seconds gives 2.5 minutes.
            minutesPlayed = (UnityEngine.Time.realtimeSinceStartup - GameStartedTime) / 60;
            // The int cast drops the fraction, so a total of 10 plus 2.5 is stored as 12.
            // CeilToInt then gets a whole number and leaves it at 12.
            TotalMinutesPlayedITB = (System.Int32)(TotalMinutesPlayedITB + minutesPlayed);
            TotalMinutesPlayedITB = UnityEngine.Mathf.CeilToInt(TotalMinutesPlayedITB);
            if (TotalScore > HighestScoreITB) HighestScoreITB = (System.Int32)TotalScore;
            if ((TotalBalls > MostBallsInOneGameITB)) MostBallsInOneGameITB = TotalBalls;
            // A stored lowest score of 0 counts as "not set yet", so any score replaces it. A
            // later lower score replaces a non-zero value.
            if (((LowestScoreITB != 0) && (LowestScoreITB > TotalScore)) || (LowestScoreITB == 0)) LowestScoreITB = (System.Int32)TotalScore;
            if ((TotalBasketsMade > MostBasketsMadeITB)) MostBasketsMadeITB = TotalBasketsMade;
            if ((TotalBonuses > MostBonusesITB)) MostBonusesITB = TotalBonuses;
            if (UnityEngine.Time.realtimeSinceStartup - GameStartedTime > LongestTimePlayedITB) LongestTimePlayedITB = UnityEngine.Time.realtimeSinceStartup - GameStartedTime;
            // Shortest time follows the same rule: 0 means unset and is replaced by this game's
            // length.
            if (((ShortestTimePlayedITB != 0) && (ShortestTimePlayedITB > UnityEngine.Time.realtimeSinceStartup - GameStartedTime)) || (ShortestTimePlayedITB == 0)) ShortestTimePlayedITB = UnityEngine.Time.realtimeSinceStartup - GameStartedTime;

            // Shooting percentage is rounded to a whole number; for example, 7 baskets from 20
            // balls gives 7/20*100 = 35. If either count is 0 it stays 0, which also avoids
            // dividing by zero.
            if (TotalBalls > 0 && TotalBasketsMade > 0) holdScoringPerc = UnityEngine.Mathf.RoundToInt(UnityBuiltins.parseFloat(TotalBasketsMade) / UnityBuiltins.parseFloat(TotalBalls) * 100);

            if (holdScoringPerc > BestShootingPercentageITB) BestShootingPercentageITB = holdScoringPerc;
        }
        if (HoldCurrentGameMode == GMOldSchool)
        {
            TotalGamesPlayedOS++;
            TotalScoreForAllGamesOS = (System.Int32)(TotalScoreForAllGamesOS + TotalScore);
            TotalOverallBasketsMadeOS = TotalOverallBasketsMadeOS + TotalBasketsMade;
            TotalOverallBallsOS = TotalOverallBallsOS + TotalBalls;
            float minutesPlayed;
            minutesPlayed = (UnityEngine.Time.realtimeSinceStartup - GameStartedTime) / 60;
            TotalMinutesPlayedOS = (System.Int32)(TotalMinutesPlayedOS + minutesPlayed);
            TotalMinutesPlayedOS = UnityEngine.Mathf.CeilToInt(TotalMinutesPlayedOS);
            if (TotalScore > HighestScoreOS) HighestScoreOS = (System.Int32)TotalScore;
            if ((TotalBalls > MostBallsInOneGameOS)) MostBallsInOneGameOS = TotalBalls;
            if (((LowestScoreOS != 0) && (LowestScoreOS > TotalScore)) || (LowestScoreOS == 0)) LowestScoreOS = (System.Int32)TotalScore;
            if ((TotalBasketsMade > MostBasketsMadeOS)) MostBasketsMadeOS = TotalBasketsMade;
            if ((TotalBonuses > MostBonusesOS)) MostBonusesOS = TotalBonuses;
            if (UnityEngine.Time.realtimeSinceStartup - GameStartedTime > LongestTimePlayedOS) LongestTimePlayedOS = UnityEngine.Time.realtimeSinceStartup - GameStartedTime;
            if (((ShortestTimePlayedOS != 0) && (ShortestTimePlayedOS > UnityEngine.Time.realtimeSinceStartup - GameStartedTime)) || (ShortestTimePlayedOS == 0)) ShortestTimePlayedOS = UnityEngine.Time.realtimeSinceStartup - GameStartedTime;

            if (TotalBalls > 0 && TotalBasketsMade > 0) holdScoringPerc = UnityEngine.Mathf.RoundToInt(UnityBuiltins.parseFloat(TotalBasketsMade) / UnityBuiltins.parseFloat(TotalBalls) * 100);

            if (holdScoringPerc > BestShootingPercentageOS) BestShootingPercentageOS = holdScoringPerc;
        }
        if (HoldCurrentGameMode == GMThreePointShootout)
        {
            TotalGamesPlayed3Pt++;
            TotalScoreForAllGames3Pt = (System.Int32)(TotalScoreForAllGames3Pt + TotalScore);
            TotalOverallBasketsMade3Pt = TotalOverallBasketsMade3Pt + TotalBasketsMade;
            TotalOverallBalls3Pt = TotalOverallBalls3Pt + TotalBalls;
            float minutesPlayed;
            minutesPlayed = (UnityEngine.Time.realtimeSinceStartup - GameStartedTime) / 60;
            TotalMinutesPlayed3Pt = (System.Int32)(TotalMinutesPlayed3Pt + minutesPlayed);
            TotalMinutesPlayed3Pt = UnityEngine.Mathf.CeilToInt(TotalMinutesPlayed3Pt);
            if (TotalScore > HighestScore3Pt) HighestScore3Pt = (System.Int32)TotalScore;
            if ((TotalBalls > MostBallsInOneGame3Pt)) MostBallsInOneGame3Pt = TotalBalls;
            if (((LowestScore3Pt != 0) && (LowestScore3Pt > TotalScore)) || (LowestScore3Pt == 0)) LowestScore3Pt = (System.Int32)TotalScore;
            if ((TotalBasketsMade > MostBasketsMade3Pt)) MostBasketsMade3Pt = TotalBasketsMade;
            if ((TotalBonuses > MostBonuses3Pt)) MostBonuses3Pt = TotalBonuses;
            if (UnityEngine.Time.realtimeSinceStartup - GameStartedTime > LongestTimePlayed3Pt) LongestTimePlayed3Pt = UnityEngine.Time.realtimeSinceStartup - GameStartedTime;
            if (((ShortestTimePlayed3Pt != 0) && (ShortestTimePlayed3Pt > UnityEngine.Time.realtimeSinceStartup - GameStartedTime)) || (ShortestTimePlayed3Pt == 0)) ShortestTimePlayed3Pt = UnityEngine.Time.realtimeSinceStartup - GameStartedTime;

            if (TotalBalls > 0 && TotalBasketsMade > 0) holdScoringPerc = UnityEngine.Mathf.RoundToInt(UnityBuiltins.parseFloat(TotalBasketsMade) / UnityBuiltins.parseFloat(TotalBalls) * 100);

            if (holdScoringPerc > BestShootingPercentage3Pt) BestShootingPercentage3Pt = holdScoringPerc;
        }

        savePlayerPrefs();
    }
    /// <summary>
    /// Handles the chat notice that startNewGame shows. Closing it slides the message away and,
    /// after one second, hides its fields and restores the saved mode. It then starts the game
    /// again with the countdown and clears MenuButtonPressed.
    /// </summary>
    public virtual System.Collections.IEnumerator updateForChatMessage()
    {
        if (hitButton(MessageCloseButton, true))
        {
            MenuButtonPressed = true;

            StartCoroutine_Auto(slideMessageGroup("back", false));
            StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));

            yield return new UnityEngine.WaitForSeconds(1);

            enableMessageGroupFields(false, false, false);
            CurrentGameMode = holdGameModeForChatMessage;

            StartCoroutine_Auto(startNewGame(true));
            MenuButtonPressed = false;
        }
    }
    /// <summary>
    /// Handles the disconnect message's two buttons. Close restores the saved mode, and if that
    /// mode was game-over it brings the game-over panel back. Continue restores the mode before its
    /// wait and then returns to the main menu from the paused or game-over screen.
    /// </summary>
    public virtual System.Collections.IEnumerator updateForDisconnect()
    {
        if (hitButton(MessageCloseButton, false))
        {
            MenuButtonPressed = true;

            StartCoroutine_Auto(slideMessageGroup("back", false));
            StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
            yield return new UnityEngine.WaitForSeconds(0.5f);

            enableMessageGroupFields(false, false, false);

            if (holdGameModeForDisconnect == GMGameOver)
            {
                enableGameOverGroup(true);
                enableMultiPlayerFields(true);
                StartCoroutine_Auto(slideGameOverGroup("forward"));
                // When this phone is not controlling the multiplayer game, Play Again is hidden
                // and the menu button's inset is moved to x 145 scaled by screenWidthMod.
                if (!isMultiPlayerGameControllingPhone)
                {
                    GameOverButtonPlayAgain.enabled = false;
                    UnityEngine.Rect menuInset = GameOverButtonMenu.pixelInset;
                    menuInset.x = 145 * screenWidthMod;
                    GameOverButtonMenu.pixelInset = menuInset;
                }
                else GameOverButtonPlayAgain.enabled = true;
            }

            CurrentGameMode = holdGameModeForDisconnect;

            MenuButtonPressed = false;
        }
        if (hitButton(MessageContinueButton, true))
        {
            MenuButtonPressed = true;

            StartCoroutine_Auto(slideMessageGroup("back", false));
            StartCoroutine_Auto(buttonClicked(true, MessageContinueButton));

            // The mode is restored before the wait, so the saved mode is already in effect while
            // the message slides away.
            CurrentGameMode = holdGameModeForDisconnect;
            yield return new UnityEngine.WaitForSeconds(0.5f);

            enableMessageGroupFields(false, false, false);
            // Only the paused and game-over modes lead on to the main menu; for any other saved
            // mode, this branch just restores it.
            if (holdGameModeForDisconnect == GMGamePaused) StartCoroutine_Auto(closeGamePausedAndDisplayMainMenu(true));
            else if (holdGameModeForDisconnect == GMGameOver) StartCoroutine_Auto(closeGameOverAndDisplayMainMenu(true));
        }
    }
    /// <summary>
    /// Input handling for the playing state. It does nothing once the game is over or while
    /// cannotRollBall is set, for example during the countdown. screenTapped is cleared on each
    /// call, so only a touch that begins during this call can start a game.
    /// </summary>
    public virtual void updateForGame()
    {
        if (gameOver || cannotRollBall) return;
        screenTapped = false;
        if (!gameIsPaused)
        {
            // Both chat buttons toggle the same setting: chat is turned on when the status is off
            // and turned off otherwise. This works only in multiplayer games that allow chat.
            if ((hitButton(ChatOff, false)) || (hitButton(ChatOn, false))) if (canChat && isMultiPlayerGame)
                {
                    MenuButtonPressed = true;
                    StartCoroutine_Auto(buttonClicked(true, ChatOff));
                    if (PlayerChatStatus == ChatStatusChatOff) StartCoroutine_Auto(enableChat(true));
                    else StartCoroutine_Auto(enableChat(false));
                }

            // updatePause may leave the game unpaused. The paused screen is shown, and this method
            // returns early, only when gameIsPaused ends up true.
            if (hitButton(GamePauseButton, true) && !cannotPauseGame)
            {
                StartCoroutine_Auto(buttonClicked(true, GamePauseButton));
                updatePause(true, true, true);

                if (gameIsPaused)
                {
                    MenuButtonPressed = true;
                    showGamePaused(true);
                    return;
                }
            }
        }
        else if ((hitButton(ChatOff, false)) || (hitButton(ChatOn, false))) if (canChat && isMultiPlayerGame)
            {
                MenuButtonPressed = true;
                StartCoroutine_Auto(buttonClicked(true, ChatOff));
                if (PlayerChatStatus == ChatStatusChatOff) StartCoroutine_Auto(enableChat(true));
                else StartCoroutine_Auto(enableChat(false));
            }

        if (!gameStarted && !gameIsPaused)
        {
            // Before the game starts, any touch that begins outside the pause button counts as the
            // tap that starts play.
            for (System.Int32 touchIndex = 0; touchIndex < UnityEngine.Input.touchCount; touchIndex++)
                if (UnityEngine.Input.GetTouch(touchIndex).phase.Equals(UnityEngine.TouchPhase.Began))
                    if (!GamePauseButton.HitTest(UnityEngine.Input.GetTouch(touchIndex).position, mainCamera)) screenTapped = true;
        }
        // A tap before the start runs startNewGame with the countdown. startNewGame sets
        // cannotRollBall, so later calls return early until the countdown ends.
        if (screenTapped && !gameStarted) StartCoroutine_Auto(startNewGame(true));
        if (!gameStarted) return;
        // Ball dragging and shots are checked only while the game is running and not paused.
        if (!gameIsPaused) checkForBallMove();
    }
    /// <summary>
    /// Input for the paused screen. The pause button resumes, the menu button closes to the main
    /// menu, and instructions opens help. Restart is offered only outside multiplayer games, and
    /// the chat toggle works the same way as during play.
    /// </summary>
    public virtual void updateForGamePaused()
    {
        if ((hitButton(ChatOff, false)) || (hitButton(ChatOn, false))) if (canChat && isMultiPlayerGame)
            {
                MenuButtonPressed = true;
                StartCoroutine_Auto(buttonClicked(true, ChatOff));
                if (PlayerChatStatus == ChatStatusChatOff) StartCoroutine_Auto(enableChat(true));
                else StartCoroutine_Auto(enableChat(false));
            }

        if (hitButton(GamePauseButton, false))
        {
            StartCoroutine_Auto(buttonClicked(true, GamePauseButton));
            MenuButtonPressed = true;
            StartCoroutine_Auto(resumeGame());
        }
        if (hitButton(GamePausedButtonMenu, false))
        {
            StartCoroutine_Auto(buttonClicked(true, GamePausedButtonMenu));
            MenuButtonPressed = true;
            StartCoroutine_Auto(closeGamePausedAndDisplayMainMenu(false));
        }
        if (!isMultiPlayerGame)
        {
            if (hitButton(GamePausedButtonRestart, false))
            {
                StartCoroutine_Auto(buttonClicked(true, GamePausedButtonRestart));
                MenuButtonPressed = true;
                StartCoroutine_Auto(restartGame());
            }
        }
        if (hitButton(GamePausedInstructions, true))
        {
            StartCoroutine_Auto(buttonClicked(true, GamePausedInstructions));
            MenuButtonPressed = true;
            showInstructions();
        }
    }
}
