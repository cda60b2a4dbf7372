/*
 * Coroutines for a Unity game controller that back out of the paused game, local high scores,
 * credits and options screens to the main menu, switch the Facebook login state, and cycle text on
 * the scoreboard. The back handlers change CurrentGameMode and clear MenuButtonPressed only after
 * a slide delay, so the menu button stays marked as pressed while a panel is still moving. The
 * flash routines call displayStaticMessage in timed loops. Several of them pause the scoreboard's
 * current message first. They stop when shared flags such as gameIsPaused, gameInBonus or
 * flashingMessage change, or when their time runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// In a multiplayer game, unless skipDisconnectPrompt is set, this only shows a disconnect
    /// prompt and ends early. The main-menu steps after the if/else run only for single-player
    /// games, or when skipDisconnectPrompt is true.
    /// </summary>
    IEnumerator<WaitForSeconds> backOnClickGamePausedLocal(bool skipDisconnectPrompt)
    {
        if (!skipDisconnectPrompt && isMultiPlayerGame)
        {
            enableMessageGroupFields(true, true, false);
            setupMessageGroup("This will disconnect you", "from the current multi-", "player game. Do you", "wish to continue?", "", "", "Disconnect?", "", null);		    
            StartCoroutine_Auto(slideMessageGroup("forward", false));
            // The mode being left is kept in holdGameModeForDisconnect before the mode switches to
            // GMDisconnect.
            holdGameModeForDisconnect = CurrentGameMode;
            CurrentGameMode = GMDisconnect;
            // MenuButtonPressed stays true for half a second while the message group slides in.
            yield return new WaitForSeconds(0.5f);
            MenuButtonPressed = false;
            yield break;
        }
        else
        {
            sendMessageToHoops("moveBasketForInBonus", false, 0.005f, "");
            gameInBonus = false;
            cancelTimer = true;
            // Clearing gameIsPaused ends the flashPauseMessage loop, and because restartingGame is
            // true, that loop does not resume the scoreboard's earlier message.
            restartingGame = true;
            gameIsPaused = false;
            StartCoroutine_Auto(gameIsOver(true, false));    			
            StartCoroutine_Auto(slideGamePausedButtons("back"));
            enableFields(GamePausedGroup, false);
            ballImage.renderer.enabled = false;
            ballImageDesc.enabled = false;
            GamePauseButton.enabled = false;
            // The half-alpha dark background covers the screen during the half-second wait and is
            // hidden again after the main menu is shown.
            setBackgroundAlpha(DarkBackground, 0.5f);		
            DarkBackground.enabled = true;
            yield return new WaitForSeconds(0.5f);
        }
        showMainMenu(true, false);
        CurrentGameMode = GMMainMenu;
        MenuButtonPressed = false;
        enableFields(ChatGroup, false);
        // A delay of 0 removes the crowd sound component without waiting.
        Destroy(crowdSoundAudioSource, 0);
        mainMenuMusicAudioSource.Play();
        DarkBackground.enabled = false;
        if (isMultiPlayerGame)
        {
            // Peers are told this player dropped while the match is still connected; the
            // disconnect comes after the send.
            GameCenterMultiplayerBinding.sendMessageToAllPeers("GameController","multiPlayerGamePlayerDropped",gameCenterPlayerID,false);
            GameCenterMultiplayerBinding.disconnectFromMatch();
            if (canChat)
                StartCoroutine_Auto(enableChat(false));    	 
            enableFields(ChatGroup, false);
        }
        // Puts back the pause button's normal texture.
        GamePauseButton.texture = GamePauseTexture;
        yield break;
    }
	
	/// <summary>
	/// Leaves the local high scores screen. Its fields stay enabled for the one-second slide and
	/// are disabled only after it.
	/// </summary>
	IEnumerator<WaitForSeconds> backOnClickHighScoresLocal()
    {
	    // Unity's object-to-bool check skips the emitter when topEmitter is null or destroyed.
	    if (topEmitter)
	       fireTopEmitter(true, "tickets");
	       
        slideObject(HighScoresLocalGroup, "back", false);              
        CurrentGameMode = GMMainMenu;
        yield return new WaitForSeconds(1);            	    
        enableFields(HighScoresLocalGroup, false);
        MenuButtonPressed = false;            
    }
    
    /// <summary>
    /// Leaves credits by hiding the prizes display and fading the dark background.
    /// MenuButtonPressed is cleared after one second.
    /// </summary>
    IEnumerator<WaitForSeconds> backOnClickInCredits()
    {
	    if (topEmitter)
	        fireTopEmitter(true, "tickets");
	        
        setBackgroundAlpha(DarkBackground, 0.5f);
        restoreBackgroundAlpha(DarkBackground);
        DarkBackground.enabled = true;
        PrizesDisplay.gameObject.active = false;
        CurrentGameMode = GMMainMenu;
        fadeBackground(DarkBackground, true);
        yield return new WaitForSeconds(1);            	
        MenuButtonPressed = false;
    }
    
    /// <summary>
    /// The dark background is hidden at once, but the options fields are disabled only after the
    /// half-second slide.
    /// </summary>
    IEnumerator<WaitForSeconds> backOnClickOptions()
    {
        slideObject(OptionsGroup, "back", false);    
        DarkBackground.enabled = false;
        yield return new WaitForSeconds(0.5f);
        enableOptionsFields(OptionsGroup, false);
        CurrentGameMode = GMMainMenu;
        MenuButtonPressed = false;
    }
    
    /// <summary>
    /// With no internet, this only shows a message. Otherwise it logs out if a Facebook session
    /// exists, or starts a login. Only the logout path waits before showing its status.
    /// </summary>
    IEnumerator<WaitForSeconds> facebookClickLogin()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        { //No internet
            setupMessageGroup("Cannot connect to", "the internet.", "", "", "", "", "Connect Status", "", null);
            isShowingFBMessage = true;
            enableMessageGroupFields(true, false, false);
            StartCoroutine_Auto(slideMessageGroup("forward", false));
        }
        else
        {
            // loginStatus is set to 0 on every connected attempt, before login or logout is
            // called.
            SocialNetworkingEventListener.loginStatus = 0;
            if (FacebookBinding.isLoggedIn())
            {
                FacebookBinding.logout();
                // After a one-second wait, the logged-out message is shown and the options button
                // gets the login texture.
                yield return new WaitForSeconds(1);
                setupMessageGroup("You are now logged", "out of Facebook.", "", "", "", "", "Facebook Status", "", null);
                enableMessageGroupFields(true, false, false);
                StartCoroutine_Auto(slideMessageGroup("forward", false));
                isShowingFBMessage = true;
                OptionsButtonFacebook.texture = ButtonFacebookLogin;
            }
            else
            {
                FacebookBinding.login();
                // No status message is shown in this branch; facebookListenForLoginResponse runs
                // alongside to handle the login result.
                StartCoroutine_Auto(facebookListenForLoginResponse());
            }
        }
        // Reached on every path. In the no-internet and login paths nothing yields first, so the
        // flag clears at once.
        MenuButtonPressed = false;
    }
    
    /// <summary>
    /// Shows message and a blank line in turn, each for 0.5 seconds. For example, totalFlashTime 2
    /// gives message, blank, message, blank, and then a final message that stays on screen. The
    /// scoreboard's paused message is not resumed here.
    /// </summary>
    public IEnumerator<WaitForSeconds> flashStaticMessage(string message, float totalFlashTime, Color messageColor)
    {
        float flashCount = 1;
        scoreboardScript.pauseCurrentMessage();
        // Flashing also stops early once timeLeft drops to 1 or below.
        while (totalFlashTime > 0 && timeLeft > 1)
        {
            if (flashCount == 1)
                displayStaticMessage(true, message, messageColor, false, 0);
            if (flashCount == 2)
                displayStaticMessage(true, "", messageColor, false, 0);
            flashCount += 1;
            if (flashCount == 3)
                flashCount = 1;
            yield return new WaitForSeconds(0.5f);
            totalFlashTime -= 0.5f;
        }
        displayStaticMessage(true, message, messageColor, false, 0);
        yield break;
    }

    /// <summary>
    /// Blinks GAME PAUSED (yellow) and a blank line every 0.6 seconds for as long as gameIsPaused
    /// stays true.
    /// </summary>
    IEnumerator<WaitForSeconds> flashPauseMessage()
    {
        float flashCount = 1;
        scoreboardScript.pauseCurrentMessage();
        while (gameIsPaused)
        {
            if (flashCount == 1)
                displayStaticMessage(false, "GAME PAUSED", Color.yellow, false, 0);
            if (flashCount == 2)
                displayStaticMessage(false, "", Color.red, false, 0);
            flashCount += 1;
            if (flashCount == 3)
                flashCount = 1;
            yield return new WaitForSeconds(0.6f);
        }
        // When the pause ends because the player went back to the menu, restartingGame is set, so
        // the paused scoreboard message is not resumed.
        if (!restartingGame)
            scoreboardScript.resumeCurrentMessage();
        yield break;
    }

    /// <summary>
    /// Shows ACQUIRING KEYBOARD for 5 seconds, then GAME OVER.
    /// </summary>
    IEnumerator<WaitForSeconds> flashAcquiringKeyboardMessage()
    {
        displayStaticMessage(true, "ACQUIRING KEYBOARD", Color.yellow, false, 0);
        yield return new WaitForSeconds(5);
        displayStaticMessage(true, "GAME OVER", Color.white, false, 0);
        yield break;
    }
	
	/// <summary>
	/// flashTime goes up by 1 on each 0.25-second step, not by the time waited. It takes the values
	/// 0, 1 and 2, giving three passes (message, blank, message, about 0.75 seconds) before the
	/// final message. For example, bonusAmt 50 shows "50 BONUS PTS!".
	/// </summary>
	IEnumerator<WaitForSeconds> flashBonusPointMessage(float bonusAmt)
    {
        float flashCount = 1;
        float flashTime = 0;
        scoreboardScript.pauseCurrentMessage();
        while (flashTime < 2.1f)
        {
            if (flashCount == 1)
                displayStaticMessage(true, bonusAmt + " BONUS PTS!", Color.green, false, 0);
            if (flashCount == 2)
                displayStaticMessage(true, "", Color.green, false, 0);
            flashCount += 1;
            if (flashCount == 3)
                flashCount = 1;
            yield return new WaitForSeconds(0.25f);
            flashTime += 1;
        }  
        displayStaticMessage(true, bonusAmt + " BONUS PTS!", Color.green, false, 0);
        yield break;
    }

    /// <summary>
    /// Shows a six-line moving-target explanation, one line every 0.8 seconds, for as long as
    /// gameInBonus stays true. After the sixth line it holds 1 extra second before starting over.
    /// </summary>
    IEnumerator<WaitForSeconds> flashInBonusMessage()
    {
        float flashCount = 1;
        Color messageColor = getRGBColor(188, 140, 191);
        while (gameInBonus)
        {
            // While paused, the loop only waits, and flashCount does not move, so the sequence
            // picks up at the same line after the pause.
            if (gameIsPaused)
            {
                yield return new WaitForSeconds(0.8f);
                continue;
            }
            if (flashCount == 1)
                displayStaticMessage(true, "MOVING TARGET!", messageColor, false, 0);
            if (flashCount == 2)
                displayStaticMessage(true, "YOU HAVE", messageColor, false, 0);
            if (flashCount == 3)
                displayStaticMessage(true, bonusTimeMovingTarget + " SECONDS TO", messageColor, false, 0);
            if (flashCount == 4)
                displayStaticMessage(true, "HIT AS MANY", messageColor, false, 0);
            if (flashCount == 5)
                displayStaticMessage(true, "TARGETS AS YOU", messageColor, false, 0);
            if (flashCount == 6)
                displayStaticMessage(true, "CAN", messageColor, false, 0);
            flashCount += 1;
            if (flashCount == 7)
            {
                yield return new WaitForSeconds(1);
                flashCount = 1;
            }
            yield return new WaitForSeconds(0.8f);
        }
        yield break;
    }
	
	/// <summary>
	/// Runs until flashingMessage is cleared elsewhere. Before the game starts, it cycles six
	/// lines, ending with TAP TO START held 2 seconds longer. During play, it switches between two
	/// sequences through the flipMessage field.
	/// </summary>
	IEnumerator<WaitForSeconds> flashStandardMessages()
    {
        float flashCount = 1;
        flashingMessage = true;
        while (flashingMessage)
        {
            if (gameIsPaused)
            {
                yield return new WaitForSeconds(0.8f);
                continue;
            }
            if (gameStarted)
            {
                if (flipMessage)
                {
                    if (flashCount == 1)
                        displayStaticMessage(false, "THERE ARE 4", Color.white, false, 0);
                    if (flashCount == 2)
                        displayStaticMessage(false, "DIFFERENT", Color.white, false, 0);
                    if (flashCount == 3)
                        displayStaticMessage(false, "BONUSES IN ALL", Color.white, false, 0);
                    flashCount += 1;
                    // After the third line, flashCount reaches 4, and the loop holds 1 extra
                    // second and switches to the other sequence. Because flipMessage is a field,
                    // the next call starts from whichever sequence was left.
                    if (flashCount == 4)
                    {
                        yield return new WaitForSeconds(1);
                        flashCount = 1;
                        flipMessage = !flipMessage;
                    }
                }
                else
                {
                    if (flashCount == 1)
                        displayStaticMessage(false, "MAKE A BASKET", Color.white, false, 0);
                    if (flashCount == 2)
                        displayStaticMessage(false, "IN ALL 5 HOOPS", Color.white, false, 0);
                    if (flashCount == 3)
                        displayStaticMessage(false, "TO PUT YOURSELF", Color.white, false, 0);
                    if (flashCount == 4)
                        displayStaticMessage(false, "IN THE BONUS!", Color.white, false, 0);
                    flashCount += 1;
                    // The four-line sequence ends when flashCount reaches 5. It then holds 1
                    // second and flips back.
                    if (flashCount == 5)
                    {
                        yield return new WaitForSeconds(1);
                        flashCount = 1;
                        flipMessage = !flipMessage;
                    }
                }
                yield return new WaitForSeconds(0.8f);
            }
            else
            {
                if (flashCount == 1)
                    displayStaticMessage(false, "IN THE BONUS", Color.white, false, 0);
                if (flashCount == 2)
                    displayStaticMessage(false, "MAKE A BASKET", Color.white, false, 0);
                if (flashCount == 3)
                    displayStaticMessage(false, "IN ALL 5 HOOPS", Color.white, false, 0);
                if (flashCount == 4)
                    displayStaticMessage(false, "TO PUT YOURSELF", Color.white, false, 0);
                if (flashCount == 5)
                    displayStaticMessage(false, "IN THE BONUS!", Color.white, false, 0);
                // Line six adds a 2-second hold on top of the normal 0.8 seconds, so TAP TO START
                // shows for 2.8 seconds.
                if (flashCount == 6)
                {
                    displayStaticMessage(false, "TAP TO START", Color.white, false, 0);
                    yield return new WaitForSeconds(2);
                }
                flashCount += 1;
                if (flashCount == 7)
                    flashCount = 1;
                yield return new WaitForSeconds(0.8f);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same loop as flashStandardMessages, with old-school text. During play, the flipMessage true
    /// sequence has five lines and wraps at 6, and the false sequence has three lines and wraps at
    /// 4.
    /// </summary>
    IEnumerator<WaitForSeconds> flashOldSchoolMessages()
    {
        float flashCount = 1;
        flashingMessage = true;
        while (flashingMessage)
        {
            if (gameIsPaused)
            {
                yield return new WaitForSeconds(0.8f);
                continue;
            }
            if (gameStarted)
            {
                if (flipMessage)
                {
                    if (flashCount == 1)
                        displayStaticMessage(false, "R U OLD SCHOOL?", Color.white, false, 0);
                    if (flashCount == 2)
                        displayStaticMessage(false, "YOU HAVE " + totalGameTimeOldSchool + " SECS", Color.white, false, 0);
                    if (flashCount == 3)
                        displayStaticMessage(false, "TO RACK UP AS", Color.white, false, 0);
                    if (flashCount == 4)
                        displayStaticMessage(false, "MANY POINTS AS", Color.white, false, 0);
                    if (flashCount == 5)
                        displayStaticMessage(false, "AS YOU CAN!", Color.white, false, 0);
                    flashCount += 1;
                    if (flashCount == 6)
                    {
                        yield return new WaitForSeconds(1);
                        flashCount = 1;
                        flipMessage = !flipMessage;
                    }
                }
                else
                {
                    if (flashCount == 1)
                        displayStaticMessage(false, "POINTS ARE DOUBLED", Color.white, false, 0);
                    if (flashCount == 2)
                        displayStaticMessage(false, "WHEN THE HOOPS", Color.white, false, 0);
                    if (flashCount == 3)
                        displayStaticMessage(false, "ARE MOVING", Color.white, false, 0);
                    flashCount += 1;
                    if (flashCount == 4)
                    {
                        yield return new WaitForSeconds(1);
                        flashCount = 1;
                        flipMessage = !flipMessage;
                    }
                }
                yield return new WaitForSeconds(0.8f);
            }
            else
            {
                if (flashCount == 1)
                    displayStaticMessage(false, "OLD SCHOOL HOOPS", Color.white, false, 0);
                if (flashCount == 2)
                    displayStaticMessage(false, "YOU HAVE " + totalGameTimeOldSchool + " SECS", Color.white, false, 0);
                if (flashCount == 3)
                    displayStaticMessage(false, "TO RACK UP AS", Color.white, false, 0);
                if (flashCount == 4)
                    displayStaticMessage(false, "MANY POINTS AS", Color.white, false, 0);
                if (flashCount == 5)
                    displayStaticMessage(false, "AS YOU CAN!", Color.white, false, 0);
                // As in the standard loop, TAP TO START is held 2 seconds longer before the count
                // wraps at 7 back to 1.
                if (flashCount == 6 && !this.gameStarted)
                {
                    displayStaticMessage(false, "TAP TO START", Color.white, false, 0);
                    yield return new WaitForSeconds(2);
                }
                flashCount += 1;
                if (flashCount == 7)
                    flashCount = 1;
                yield return new WaitForSeconds(0.8f);
            }
        }
        yield break;
    }
}
