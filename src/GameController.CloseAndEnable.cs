/*
 * Closes the game's menus and overlays, switches the game between modes, toggles groups of GUI
 * text and texture elements, and handles voice chat, multiplayer peer messages and social posting.
 * Most close handlers are coroutines that start a slide-out coroutine, wait a fixed delay so the
 * animation can finish, then disable the group's fields, set CurrentGameMode and clear
 * MenuButtonPressed. The enable helpers walk the GUIText and GUITexture components under a group
 * and switch them together, with named exceptions for optional fields. Multiplayer exits ask for
 * confirmation first, then notify peers with sendMessageToAllPeers, naming handler methods such as
 * the peer handlers defined here. Login and posting start polling coroutines that watch static
 * status fields on SocialNetworkingEventListener until they change or a timeout passes.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class GameController : MonoBehaviour
{
	////////////////////////////////////////////////////////////////
	public IEnumerator closeNews()
	{
		// doNotShow becomes "0" or "1" below and is saved as the third field of the news record.
		string doNotShow = null;
		
		showingNews = false;
		// The slide runs as its own coroutine; the 0.5 s wait below lets it finish before the
		// fields are hidden.
		StartCoroutine(slideMessageGroup("back",false));
			
		yield return new WaitForSeconds(0.5f);
		
		enableMessageGroupFields(false,false,false);
		
		MenuButtonPressed = false;
		
		// The checkbox state is read from the name of its current texture: a texture named
		// "Unchecked" records "0", and any other texture records "1".
		if (MessageDoNotShowAgainCheckbox.texture.name == "Unchecked") doNotShow = "0";
		else doNotShow = "1";
		
		// Clears the message text but passes back MessageNewsAction and MessageNewsTexture, so the
		// action is still set when the record is built on the next line.
		setupMessageGroup(String.Empty,String.Empty,String.Empty,String.Empty,String.Empty,String.Empty,String.Empty,MessageNewsAction,MessageNewsTexture);

		// The record is three fields joined by "~": the action, the current local time in the
		// culture's default format, then the flag; an action "shop" with the box ticked gives
		// "shop~<time>~1".
		string theNewsInfo = MessageNewsAction + "~" + DateTime.Now.ToString() + "~" + doNotShow;
		
		// Each news item has its own key, "News" followed by its ID, so saving the same ID again
		// replaces the earlier record.
		PlayerPrefs.SetString("News" + MessageNewsItemID, theNewsInfo);			//store do not show again status in ios
		PlayerPrefs.SetString("LastNewsItem", MessageNewsItemID);			//store the last news item that was shown - this will prevent needing to show it if it was shown as the game quit
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator closeMainMenuAndStartGame(float theGameType, bool freeVersionMessageShown)
	{
		// Either open overlay is closed in parallel; this coroutine does not wait for those closes
		// to finish.
		if (showingNews) StartCoroutine(closeNews());
		if (showingCredits) StartCoroutine(closeCredits());
		
		// Free version only: a saved counter counts game starts, and when it passes 3 (for example
		// going from 3 to 4) it is reset to 0 and the free-version message is shown instead of
		// starting the game. A call with freeVersionMessageShown true skips the count.
		if (isFreeVersion && !freeVersionMessageShown)
		{
			displayAdCtr += 1;
			// Saved at once so the count carries over between sessions.
			PlayerPrefs.SetInt("displayAdCtr",displayAdCtr);
			
			if (displayAdCtr > 3)
			{
				displayAdCtr = 0;
				PlayerPrefs.SetInt("displayAdCtr",displayAdCtr);
				StartCoroutine(showFreeVersionMessage());
				// The game is not started on this path, and MenuButtonPressed is left as it is.
				yield break;
			}
		}

		CurrentGameMode = theGameType;
		
		gameSelectionDisplayStatus = 0;
		
		setBackgroundAlpha(DarkBackground,0.5f);
		
		DarkBackground.enabled = true;
		
		StartCoroutine(showProgressWheel(true,1.2f,1));
		
		yield return new WaitForSeconds(1.3f);		//wait to ensure loading wheel has been spooled up before main game starts
		
		showMainMenu(false,false);
		
		// machines and hoops are reactivated with all their children, and
		// BowlEmMachineCurrentGroupNo is set to -1 between the two.
		machines.SetActiveRecursively(true);
		BowlEmMachineCurrentGroupNo = -1;
		hoops.SetActiveRecursively(true);
		
		StartCoroutine(startNewGame(false));
		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator closeInstructions()
	{
		//need to reset the DarkBackground z as sometimes it is messed up
		Vector3 backgroundPosition = DarkBackground.transform.position;
		backgroundPosition.z = 2;
		DarkBackground.transform.position = backgroundPosition;
		
		StartCoroutine(slideMessageGroup("back",false));

		yield return new WaitForSeconds(0.5f);
				
		// Closing the instructions returns the game to the paused mode rather than to the main
		// menu.
		CurrentGameMode = GMGamePaused;
		
		enableMessageGroupFields(false,false,false);
		
		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator closeGameOverAndStartGame()
	{
		// autoStart is never changed, so startNewGame always receives false from this method.
		var autoStart = false;
		
		canShowMultiPlayerWinnerMessage = false;
		
		StartCoroutine(slideGameOverGroup("back"));
		enableFields(GamePausedGroup,false);
		GamePauseButton.enabled = false;

		setBackgroundAlpha(DarkBackground,0.5f);
		
		// The wheel is shown for the one-second wait and then stopped by stopProgressWheel below,
		// before the new game starts.
		StartCoroutine(showProgressWheel(false,1.2f,1));
		
		yield return new WaitForSeconds(1.0f);		//wait to ensure loading wheel has been spooled up before main game starts
		
		GameOverWaitingForMultiPlayerStart.enabled = false;
		GameOverWaitingForMultiPlayerStart.text = String.Empty;
		
		// The multiplayer status text gets its in-progress wording but stays disabled.
		GameOverMultiPlayerText.text = "Game in Progress...";
		GameOverMultiPlayerText.enabled = false;
		
		stopProgressWheel(true);
	
		// Restores the mode saved earlier in HoldCurrentGameMode.
		CurrentGameMode = HoldCurrentGameMode;
		
		DarkBackground.enabled = false;
		GamePauseButton.enabled = true;
		
		StartCoroutine(startNewGame(autoStart));
		
		enableGameOverGroup(false);
		
		// The per-player boards are hidden only for multiplayer games.
		if (isMultiPlayerGame) enableMultiPlayerFields(false);
		
		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator closeGameOverAndDisplayMainMenu(bool cameFromDisconnect)
	{
		// In a multiplayer game the first call only asks for confirmation: the game-over group
		// slides away, the disconnect prompt slides in, and the mode switches to GMDisconnect. The
		// return to the main menu below runs only for single-player games or when
		// cameFromDisconnect is true.
		if (isMultiPlayerGame && !cameFromDisconnect)
		{
			StartCoroutine(slideGameOverGroup("back"));

			yield return new WaitForSeconds(0.3f);
			
			enableGameOverGroup(false);

			enableMultiPlayerFields(false);

			enableMessageGroupFields(true,true,false);
			setupMessageGroup("This will disconnect you",
			                  "from the current multi-",
			                  "player game. Do you",
			                  "wish to continue?",
			                  String.Empty,
			                  String.Empty,
			                  "Disconnect?",
			                  String.Empty,
			                  null);
			StartCoroutine(slideMessageGroup("forward",false));
			
			holdGameModeForDisconnect = CurrentGameMode;
			CurrentGameMode = GMDisconnect;
			
			yield return new WaitForSeconds(0.5f);
		
			MenuButtonPressed = false;
			
			yield break;
		}
		
		// The corner ball image and its description are hidden before the menu returns.
		ballImage.renderer.enabled = false;
		ballImageDesc.enabled = false;
		
		canShowMultiPlayerWinnerMessage = false;
		
		setBackgroundAlpha(DarkBackground,0.5f);
		
		StartCoroutine(slideGameOverGroup("back"));
		enableFields(GamePausedGroup,false);
		GamePauseButton.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		
		enableMultiPlayerFields(false);
		
		GameOverWaitingForMultiPlayerStart.enabled = false;
		GameOverMultiPlayerText.enabled = false;
	
		enableFields(ChatGroup,false);
	
		showMainMenu(true,false);
	
		DarkBackground.enabled = false;
	
		CurrentGameMode = GMMainMenu;
	
		MenuButtonPressed = false;
	
		enableGameOverGroup(false);
	
		// Destroy with a zero delay removes the crowd sound component at the end of the current
		// frame.
		Destroy(crowdSoundAudioSource,0);
	
		// Peers are told this player dropped before the match is left; each peer runs
		// multiPlayerGamePlayerDropped with this player's ID.
		if (isMultiPlayerGame)
		{
			GameCenterMultiplayerBinding.sendMessageToAllPeers ("GameController", "multiPlayerGamePlayerDropped", gameCenterPlayerID, false);
		
			GameCenterMultiplayerBinding.disconnectFromMatch();
		
			if (canChat) StartCoroutine(enableChat(false));				//this command will also do a close all open chats command
				
			enableFields(ChatGroup,false);
		}
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator closeGamePausedAndDisplayMainMenu(bool cameFromDisconnect)
	{
		// Same confirmation step as the game-over exit: a multiplayer game that did not come from
		// a disconnect only shows the prompt and switches to GMDisconnect.
		if (isMultiPlayerGame && !cameFromDisconnect)
		{
			enableMessageGroupFields(true,true,false);
			setupMessageGroup("This will disconnect you",
			                  "from the current multi-",
			                  "player game. Do you",
			                  "wish to continue?",
			                  String.Empty,
			                  String.Empty,
			                  "Disconnect?",
			                  String.Empty,
			                  null);
			StartCoroutine(slideMessageGroup("forward",false));
			
			holdGameModeForDisconnect = CurrentGameMode;
			CurrentGameMode = GMDisconnect;
			
			yield return new WaitForSeconds(0.5f);
			
			MenuButtonPressed = false;
			
			yield break;
		}
	
		// The basket is told to leave its bonus position, and the bonus, timer, restart and pause
		// flags are all set before gameIsOver is started.
		sendMessageToHoops("moveBasketForInBonus",false,0.005f,String.Empty);
		
		gameInBonus = false;
		cancelTimer = true;
		
		restartingGame = true;
		gameIsPaused = false;

		StartCoroutine(gameIsOver (true,false));		//skip getting prize if Game was paused we know we need a new game
	
		StartCoroutine(slideGamePausedButtons("back"));
		enableFields(GamePausedGroup,false);
		
		ballImage.renderer.enabled = false;
		ballImageDesc.enabled = false;
		
		GamePauseButton.enabled = false;
		
		setBackgroundAlpha(DarkBackground,0.5f);
		DarkBackground.enabled = true;

		yield return new WaitForSeconds(0.5f);
	
		showMainMenu(true,false);
	
		CurrentGameMode = GMMainMenu;
		
		MenuButtonPressed = false;
	
		enableFields(ChatGroup,false);
	
		Destroy(crowdSoundAudioSource,0);
		// Unlike the game-over exit, this path also starts the main-menu music again.
		mainMenuMusicAudioSource.Play();
		
		DarkBackground.enabled = false;
		
		if (isMultiPlayerGame)
		{
			GameCenterMultiplayerBinding.sendMessageToAllPeers ("GameController", "multiPlayerGamePlayerDropped", gameCenterPlayerID, false);
			
			GameCenterMultiplayerBinding.disconnectFromMatch();
			
			if (canChat) StartCoroutine(enableChat(false));				//this command will also do a close all open chats command
				
			enableFields(ChatGroup,false);
		}
		
		// The pause button's texture is reset to GamePauseTexture while the button itself stays
		// disabled.
		GamePauseButton.texture = GamePauseTexture;
	}
	
	////////////////////////////////////////////////////////////////
	public void closeHighScores()
	{
		// This close handler runs without a coroutine, so MenuButtonPressed clears in the same
		// frame the display is hidden.
		restoreBackgroundAlpha(DarkBackground);
		
		DarkBackground.enabled = true;
		
		HighScoresDisplayAndroid.gameObject.active = false;
		
		CurrentGameMode = GMMainMenu;
		
		fadeBackground(DarkBackground,true);

		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator closeHighScoresLocal()
	{
		// When topEmitter is set, a ticket burst is fired as the local scores close.
		if (topEmitter) fireTopEmitter(true,"tickets");
		slideObject(HighScoresLocalGroup,"back",false);
		
		CurrentGameMode = GMMainMenu;
		
		// The group's fields stay enabled for one second while the slide-out runs, though the mode
		// already reads GMMainMenu.
		yield return new WaitForSeconds(1);
	
		enableFields(HighScoresLocalGroup,false);
	
		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator closePrizes()
	{
		if (topEmitter) fireTopEmitter(true,"tickets");
		// The alpha is set to 0.5 and then restored by restoreBackgroundAlpha before the fade
		// starts.
		setBackgroundAlpha(DarkBackground,0.5f);
		restoreBackgroundAlpha(DarkBackground);
		
		DarkBackground.enabled = true;
		
		PrizesDisplay.gameObject.active = false;
		
		CurrentGameMode = GMMainMenu;
		
		fadeBackground(DarkBackground,true);
		
		// MenuButtonPressed is cleared only after a one-second wait.
		yield return new WaitForSeconds(1);

		MenuButtonPressed = false;
	}

	////////////////////////////////////////////////////////////////
	public IEnumerator closeOptions()
	{
		slideObject(OptionsGroup,"back",false);
		
		// The background is hidden at once, before the options slide has finished.
		DarkBackground.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
	
		// enableOptionsFields is used here so the Facebook button keeps its state on Android.
		enableOptionsFields(OptionsGroup,false);
		
		CurrentGameMode = GMMainMenu;

		MenuButtonPressed = false;
	}
	////////////////////////////////////////////////////////////////
	public void createBalls()
	{
		int x;
		Transform ballObj;
		BallScript currentBallScript;
		
		// Seven slots are allocated but only indices 1 to 6 are filled; index 0 stays null, and
		// both ball loops in this class start at 1.
		ballScriptArray = new BallScript[7];
	
		Vector3 ballStartPosition = ballCloneSpawnPos.position;
	
		for (x = 1; x < 7; x++)
		{
			// Each clone spawns 0.12 to the right of the previous one: with a spawn x of 0, the
			// six balls sit at 0, 0.12, 0.24, 0.36, 0.48 and 0.60.
			ballObj = (Transform)Instantiate(ballTransformClone, ballStartPosition, ballTransformClone.rotation);
			
			currentBallScript = ballObj.GetComponent<BallScript>();
			
			currentBallScript.ballIsAvailable = true;
			currentBallScript.ballIsClone = true;
			
			currentBallScript.setBallType(currentDefaultBallType,false);		//default balls
			
			ballScriptArray[x] = currentBallScript;
			
			ballStartPosition.x += 0.12f;
		}
		
		// The corner image gets the same default type as the clones, with the flag set to true as
		// its existing comment explains.
		ballImageScriptObj.setBallType(currentDefaultBallType,true);			//show the default ball in the corner of the screen in createBalls so we know what the default ball is - set isNotImage to true so we don't spin ball in this instance
		
		// ballsCreated marks ballScriptArray as filled; disableBalls reads slots 1 to 6 and
		// depends on this having run.
		ballsCreated = true;
	}

	////////////////////////////////////////////////////////////////
	public void debugFunction()
	{
		// Initializes the binding, logs in only when not already logged in, then opens a test post
		// dialog.
		FacebookBinding.init("YOUR_FACEBOOK_APP_ID");

		if (!FacebookBinding.isLoggedIn())
		{
			FacebookBinding.login();
		}

		FacebookBinding.showPostMessageDialogWithOptions
			("Test message post for Arcade Alley Hoops",
			"http://itunes.apple.com/us/app/roll-em-hoops/idYOUR_APP_STORE_ID?mt=8",
			"Arcade Alley Hoops",
			"http://studio.example/RollEmHoopsFBInTheBonus.png",
			"Arcade Alley Hoops");
	}

	////////////////////////////////////////////////////////////////
	public void disableBalls()
	{
		int x;
		
		// Hides the six clone balls by turning off their renderers; the objects remain in place.
		for (x = 1; x < 7; x++) ballScriptArray[x].renderer.enabled = false;
	}
		
	////////////////////////////////////////////////////////////////
	public void displayScrollingMessage(bool stopFlashingMessage, string newMessage, Color fontColor, bool loopMessage, bool stopInCenter, float newScrollSpeed)
	{
		// Only a true argument clears flashingMessage; false leaves the flag as it was.
		if (stopFlashingMessage) flashingMessage = false;
		
		// scoreboardScript draws the message and receives every argument except the flag.
		scoreboardScript.scrollMessage(newMessage,fontColor,loopMessage,stopInCenter,newScrollSpeed);
	}
	
	////////////////////////////////////////////////////////////////
	public void displayStaticMessage(bool stopFlashingMessage, string newMessage, Color fontColor, bool smallToLarge, float smallToLargeTime)
	{
		if (stopFlashingMessage) flashingMessage = false;
		// showStaticMessage also receives the grow-from-small flag and its duration.
		scoreboardScript.showStaticMessage(newMessage,fontColor,smallToLarge,smallToLargeTime);
	}

	
	////////////////////////////////////////////////////////////////
	public IEnumerator enableChat(bool isOn)
	{
		// Without voice chat permission nothing changes except clearing MenuButtonPressed.
		if (!GameCenterMultiplayerBinding.isVOIPAllowed())
		{
			MenuButtonPressed = false;
			yield break;
		}

		// Every call first resets to chat off: open chats are closed, the channel restarted, voice
		// disabled, and the off icon shown. After 0.1 s, turning chat on re-enables voice, adds
		// and starts the channel at volume 1, and shows the on icon.
		GameCenterMultiplayerBinding.closeAllOpenVoiceChats();
		GameCenterMultiplayerBinding.startVoiceChat(theVoiceChannel,false);
		
		GameCenterMultiplayerBinding.enableVoiceChat(false);
		
		PlayerChatStatus = ChatStatusChatOff;
	
		ChatOff.enabled = true;
		ChatOn.enabled = false;
	
		yield return new WaitForSeconds(0.1f);
	
		if (isOn)
		{
			GameCenterMultiplayerBinding.enableVoiceChat(true);
			GameCenterMultiplayerBinding.addAndStartVoiceChatChannel(theVoiceChannel);
			GameCenterMultiplayerBinding.startVoiceChat(theVoiceChannel,true);
			GameCenterMultiplayerBinding.setVolume(theVoiceChannel,1);
			
			PlayerChatStatus = ChatStatusChatOn;
			
			ChatOff.enabled = false;
			ChatOn.enabled = true;
			
			// Peers receive this player's ID and run the matching handler below, which updates
			// this player's chat icon on their boards.
			GameCenterMultiplayerBinding.sendMessageToAllPeers ("GameController", "multiPlayerGameChatIsOnForConnectedPlayer", gameCenterPlayerID, false);
		}
		else
		{
			GameCenterMultiplayerBinding.sendMessageToAllPeers ("GameController", "multiPlayerGameChatIsOffForConnectedPlayer", gameCenterPlayerID, false);
		}
		
		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	// Sent by a peer (sendMessageToAllPeers) with its player id: its backboard goes away when it
	// drops, and shows its chat icon while its chat is on.
	public virtual void multiPlayerGamePlayerDropped(string playerID)
	{
		// The three boards are checked; any board whose ID matches is marked game over, has its
		// fields disabled and slides back. An ID that matches no board changes nothing.
		foreach (MultiplayerScript board in new MultiplayerScript[] {GameCenterMultiPlayer1GroupScript, GameCenterMultiPlayer2GroupScript, GameCenterMultiPlayer3GroupScript})
			if (board.GameCenterMultiPlayerID == playerID)
			{
				board.GameCenterMultiPlayerGameOver = true;
				board.enableMultiPlayerFields(false);
				board.slideObject("back", false);
			}
	}
	
	public virtual void multiPlayerGameChatIsOnForConnectedPlayer(string playerID)
	{
		setChatStatusForConnectedPlayer(playerID, ChatStatusChatOn);
	}
	
	public virtual void multiPlayerGameChatIsOffForConnectedPlayer(string playerID)
	{
		setChatStatusForConnectedPlayer(playerID, ChatStatusChatOff);
	}
	
	public virtual void setChatStatusForConnectedPlayer(string playerID, int chatStatus)
	{
		foreach (MultiplayerScript board in new MultiplayerScript[] {GameCenterMultiPlayer1GroupScript, GameCenterMultiPlayer2GroupScript, GameCenterMultiPlayer3GroupScript})
			if (board.GameCenterMultiPlayerID == playerID)
			{
				board.GameCenterMultiPlayerChatStatus = chatStatus;
				// The icon is shown only for ChatStatusChatOn; any other status value hides it.
				board.GameCenterMultiPlayerChat.enabled = (chatStatus == ChatStatusChatOn);
			}
	}

	//////////////////////////////////////////////////////////////// 
	public void enableFields(Transform gameGroup, bool enableField)
	{
		Ctr = 0;
		
		// GetComponentsInChildren includes the group's own components as well as its children's,
		// and skips inactive objects.
		Component[] guiTexts = gameGroup.GetComponentsInChildren(typeof(GUIText));
		
		foreach (GUIText guiText in guiTexts)
		{
			guiText.enabled = enableField;
		}
		
		Component[] guiObjs = gameGroup.GetComponentsInChildren(typeof(GUITexture));
		
		foreach (GUITexture guiTexture in guiObjs)
		{
			guiTexture.enabled = enableField;
		}
	} 
	
	//////////////////////////////////////////////////////////////// 
	public void enableOptionsFields(Transform gameGroup, bool enableField)
	{
		Ctr = 0;
		
		Component[] guiTexts = gameGroup.GetComponentsInChildren(typeof(GUIText));
		
		foreach (GUIText guiText in guiTexts)
		{
			guiText.enabled = enableField;
		}
		
		Component[] guiObjs = gameGroup.GetComponentsInChildren(typeof(GUITexture));
		
		foreach (GUITexture guiTexture in guiObjs)
		{
			// Only the texture named "ButtonFacebook" is special: on Android it is never touched,
			// so it keeps whatever state it had.
			if (guiTexture.name == "ButtonFacebook")
			{
				if (!isAndroidVersion) 
				{
					guiTexture.enabled = enableField;
				}
			}
				
			else guiTexture.enabled = enableField;
		}
	} 
	//////////////////////////////////////////////////////////////// 
	public void enableMessageGroupFields(bool enableField, bool showContinue, bool showDoNotMessage)
	{
		// The check compares enableField with true, so the named exceptions apply only when
		// enabling; disabling turns every field in MessageGroup off.
		bool dontEnableShowDoNotAgainMessageField = true;
		
		Ctr = 0;
		
		Component[] guiTexts = MessageGroup.GetComponentsInChildren(typeof(GUIText));
		
		// The requested visibility of the do-not-show-again line is recorded in
		// showingDoNotShowAgainMessage.
		showingDoNotShowAgainMessage = showDoNotMessage;

		foreach (GUIText guiText in guiTexts)
		{
			if (guiText.name == "MessageDoNotShowAgainText" && enableField == dontEnableShowDoNotAgainMessageField)
			{
				if (showDoNotMessage) guiText.enabled = enableField;
				else guiText.enabled = false;
			}
			else guiText.enabled = enableField;
		}
		
		Component[] guiObjs = MessageGroup.GetComponentsInChildren(typeof(GUITexture));
		
		foreach (GUITexture guiTexture in guiObjs)
		{
			if (guiTexture.name == "ButtonContinue" && enableField == dontEnableShowDoNotAgainMessageField)
			{
				// With showContinue false the Continue button is left unchanged rather than
				// hidden.
				if (showContinue) guiTexture.enabled = enableField;
			}
			else
			{
				if (guiTexture.name == "MessageDoNotShowAgainCheckbox" && enableField == dontEnableShowDoNotAgainMessageField)
				{
					if (showDoNotMessage) guiTexture.enabled = enableField;
					else guiTexture.enabled = false;
				}
				else guiTexture.enabled = enableField;
			}
		}
	}
	//////////////////////////////////////////////////////////////// 
	public void enableGameOverGroup(bool enableField)
	{
		// Same pattern: exceptions apply only when enabling. When enabling, the two multiplayer
		// texts and the MultiplayerText texture switch on only in a multiplayer game, and the
		// Facebook button only on non-Android builds; skipped fields keep their state. When
		// disabling, every field is turned off.
		bool dontEnableFieldCheck = true;
		string fieldName;
		
		Ctr = 0;
		
		Component[] guiTexts = GameOverGroup.GetComponentsInChildren(typeof(GUIText));
		
		foreach (GUIText guiText in guiTexts)
		{
			fieldName = guiText.name;
			
			if (fieldName == "GameOverWaitingForMultiPlayerStart")
			{
				if (isMultiPlayerGame && enableField == dontEnableFieldCheck) guiText.enabled = enableField;
				else
				{
					if (!enableField) guiText.enabled = enableField;
				}
			}
			else
			{
				if (fieldName == "GameOverMultiPlayerText")
				{
					if (isMultiPlayerGame && enableField == dontEnableFieldCheck) guiText.enabled = enableField;
					else
					{
						if (!enableField) guiText.enabled = enableField;
					}
				}
				else guiText.enabled = enableField;
			}
		}
		
		Component[] guiObjs = GameOverGroup.GetComponentsInChildren(typeof(GUITexture));
		
		foreach (GUITexture guiTexture in guiObjs)
		{
			fieldName = guiTexture.name;
			if (fieldName == "MultiplayerText")
			{
				if (isMultiPlayerGame && enableField == dontEnableFieldCheck) guiTexture.enabled = enableField;
				else
				{
					if (!enableField) guiTexture.enabled = enableField;
				}
			}
			else
			{
				if (fieldName == "ButtonFacebook")
				{
					if (enableField == dontEnableFieldCheck && !isAndroidVersion) guiTexture.enabled = enableField;
					else
					{
						if (!enableField) guiTexture.enabled = enableField;
					}
				}
				else guiTexture.enabled = enableField;
			}
		}
	} 
	
	////////////////////////////////////////////////////////////////
	public void enableMultiPlayerFields(bool enableField)
	{
		// Forwards the same flag to each of the three per-player boards.
		GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(enableField);
		GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(enableField);
		GameCenterMultiPlayer3GroupScript.enableMultiPlayerFields(enableField);
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator facebookLoginOrOut()
	{
		// When offline, a connection message is shown and the login state is not touched.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			setupMessageGroup("Cannot connect to",
						  "the internet.",
						  String.Empty,
						  String.Empty,
						  String.Empty,
						  String.Empty,
						  "Connect Status",
						  String.Empty,
						  null);
			isShowingFBMessage = true;
			
			enableMessageGroupFields(true,false,false);
	
			StartCoroutine(slideMessageGroup("forward",false));
			
			MenuButtonPressed = false;
			yield break;
		}
	
		// loginStatus is reset to 0 before any login so the listener waits for a fresh result.
		SocialNetworkingEventListener.loginStatus = 0;
		
		if (FacebookBinding.isLoggedIn())
		{
			// Logout is treated as immediate: after a one-second wait the confirmation shows and
			// the button switches to its login texture.
			FacebookBinding.logout();
			
			yield return new WaitForSeconds(1);
			
			setupMessageGroup("You are now logged",
						  "out of Facebook.",
						  String.Empty,
						  String.Empty,
						  String.Empty,
						  String.Empty,
						  "Facebook Status",
						  String.Empty,
						  null);
			enableMessageGroupFields(true,false,false);
	
			StartCoroutine(slideMessageGroup("forward",false));
			isShowingFBMessage = true;
			
			OptionsButtonFacebook.texture = ButtonFacebookLogin;
		}
		else
		{
			FacebookBinding.login();
			// The button texture is updated by the listener once a login result arrives.
			StartCoroutine(facebookListenForLoginResponse());
		}
		
		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator facebookListenForLoginResponse()
	{
		var startCheckTime = Time.realtimeSinceStartup;
		
		// Polls every 0.2 s; after 120 s of real time with no result it gives up and leaves the
		// button as it is. A status that is neither logged in nor logged out also leaves it
		// unchanged.
		while (SocialNetworkingEventListener.loginStatus == 0)
		{
			if ((startCheckTime + 120) < Time.realtimeSinceStartup)
			{
				MenuButtonPressed = false;
				yield break;
			}
			yield return new WaitForSeconds(0.2f);
		}
		
		if (SocialNetworkingEventListener.loginStatus == SocialNetworkingEventListener.loginStatusLoggedIn) OptionsButtonFacebook.texture = ButtonFacebookLogout;
		
		if (SocialNetworkingEventListener.loginStatus == SocialNetworkingEventListener.loginStatusLoggedOut) OptionsButtonFacebook.texture = ButtonFacebookLogin;
		
		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	public IEnumerator facebookListenForPostResponse()
	{
		var startCheckTime = Time.realtimeSinceStartup;
		
		// Same polling as the login listener, in 0.5 s steps with a 240 s real-time limit.
		while (SocialNetworkingEventListener.postStatus == 0)
		{
			if ((startCheckTime + 240) < Time.realtimeSinceStartup)
			{
				MenuButtonPressed = false;
				yield break;
			}
			yield return new WaitForSeconds(0.5f);
		}
		
		// The achievement is saved, both in PlayerPrefs and in the achievements array, only when
		// the post succeeded and the session is still logged in.
		if ((SocialNetworkingEventListener.postStatus == SocialNetworkingEventListener.postSuccessful) && FacebookBinding.isLoggedIn())
		{
			////script to show message about achievement
			PlayerPrefs.SetInt ("achievement" + achievementSocialButterfly,1);
			achievements[achievementSocialButterfly] = 1;
			
			
			int achievementLoopCtr = 0;
			
			// Waits while another achievement is on screen, at most 21 checks of 0.5 s (about 10.5
			// s), then shows this one either way.
			while ((AchievementControlScript.showingAchievement) && (achievementLoopCtr < 21)) 
			{
				yield return new WaitForSeconds(0.5f);
				achievementLoopCtr += 1;
			}
			
			AchievementControlScript.StartCoroutine(AchievementControlScript.showAchievement(achievementSocialButterfly));
		}
		
		MenuButtonPressed = false;
	}
	
	////////////////////////////////////////////////////////////////
	public void facebookSendPurchasedItem(string prizeName, string prizeDesc)
	{
		if (!FacebookBinding.isLoggedIn()) FacebookBinding.login();
		
		// postStatus is reset so a listener started afterwards waits for this post's result; this
		// method starts no listener itself.
		SocialNetworkingEventListener.postStatus = 0;

		FacebookBinding.showPostMessageDialogWithOptions
		      ("I purchased the " + prizeName + " from the Arcade Alley Hoops Prize Shop! " + prizeDesc,
		       "http://itunes.apple.com/us/app/id" + AppStoreOrAndroidMarketID + "?mt=8",
		       "Arcade Alley Hoops" + freeVersionWord,
		       "http://studio.example/ArcadeAlleyHoopsLogoForFacebook.png",
		       "Have you tried Arcade Alley Hoops" + freeVersionWord + "?");
	}
	
	////////////////////////////////////////////////////////////////
	public void facebookSendScore()
	{
		// When offline, a connection message is shown and nothing is posted.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			enableMessageGroupFields(true,false,false);
			StartCoroutine(slideMessageGroup("forward",false));
			
			setupMessageGroup("Cannot connect to",
						"the internet.",
						String.Empty,
						String.Empty,
						String.Empty,
						String.Empty,
						"Connect Status",
						String.Empty,
						null);
			MenuButtonPressed = false;
			return;
		}

		if (!FacebookBinding.isLoggedIn()) FacebookBinding.login();

		// postStatus is reset before the dialog opens so the listener started below waits for this
		// post's outcome.
		SocialNetworkingEventListener.postStatus = 0;

		// TotalScore and freeVersionWord are joined into the post text, and freeVersionWord also
		// into the title and caption.
		FacebookBinding.showPostMessageDialogWithOptions
			("I just scored " + TotalScore + " at Arcade Alley Hoops" + freeVersionWord + "!",
			"http://itunes.apple.com/us/app/id" + AppStoreOrAndroidMarketID + "?mt=8",
			"Arcade Alley Hoops" + freeVersionWord,
			"http://studio.example/ArcadeAlleyHoopsLogoForFacebook.png",
			"Have you tried Arcade Alley Hoops" + freeVersionWord + "?");

		StartCoroutine(facebookListenForPostResponse());

		MenuButtonPressed = false;
	}
}
