/*
 * Builds and shows the game's screens and overlays: the main menu, options, news, instructions,
 * high scores, prizes and several confirmation messages, plus the pre-game countdown and the ball
 * and machine skins. Most message screens follow the same order: choose the fields with
 * enableMessageGroupFields, fill the text with setupMessageGroup, then start
 * slideMessageGroup("forward"). The methods share controller state such as CurrentGameMode,
 * MenuButtonPressed and the showingNews and showingCredits flags. Many of them clear
 * MenuButtonPressed only after their slide or delay has started, and some close the news or
 * credits panel first. showTexture receives loaded news art and may start showNews on its own,
 * depending on saved viewing times.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GameController : MonoBehaviour {

/// <summary>
/// Saves the current mode in HoldCurrentGameMode before switching to GMInstructions. The text is
/// chosen from holdGameModeForPause, not from the mode just saved. Any value other than the
/// three-point or old-school modes gets the bonus-game text.
/// </summary>
public virtual void showInstructions(){
	HoldCurrentGameMode = CurrentGameMode;
	CurrentGameMode = GMInstructions;			
	enableMessageGroupFields(true, false, false);
	if(holdGameModeForPause == GMThreePointShootout)
		setupMessageGroup("Shoot 5 balls at each hoop.", "The first 4 balls are worth", "1 point each. The 5th ball", "(money ball) is worth 2", "points.", string.Empty, "3 Pt Shootout", string.Empty, null); 
	else if(holdGameModeForPause == GMOldSchool)
		setupMessageGroup("Rack up points shooting", "at both stationay and", "moving targets. Moving", "targets are worth double", "the points.", string.Empty, "Old School", string.Empty, null); 
	else
		setupMessageGroup("Light up all 5 hoops to", "unlock 4 different bonus", "games - Double Bonus", "Spell Shot, Rainbow Jumpers,", "and Moving Target", string.Empty, "In the Bonus", string.Empty, null); 

	// The slide runs as its own coroutine, so MenuButtonPressed is cleared right away rather than
	// after the slide ends.
	StartCoroutine(slideMessageGroup("forward", false));
	MenuButtonPressed = false;	
}

/// <summary>
/// Coroutine that shows the local high-score panel, waits one second, and only then re-enables menu
/// input and asks for the bonus-mode scores.
/// </summary>
public virtual System.Collections.IEnumerator showLocalHighscores(){
	if (topEmitter)
		fireTopEmitter(false, "tickets");
	enableFields(HighScoresLocalGroup, true);
	// Zero alpha makes the button backing fully transparent before the panel slides in.
	int alpha = 0;
	Color tempColor = HighScoresLocalButtonBack.color;
	tempColor.a = alpha;
	HighScoresLocalButtonBack.color = tempColor;
	slideObject(HighScoresLocalGroup, "forward", true);	
	CurrentGameMode = GMHighScores;	
	// MenuButtonPressed stays set for this second. The score request for GMInTheBonus goes out
	// only after that.
	yield return new WaitForSeconds(1);
	MenuButtonPressed = false;	
	retrieveHighScores(GMInTheBonus.ToString());	
}

/// <summary>
/// With showMe true, hides the machines and hoops, turns the machine lights off and lays out the
/// menu. With showMe false, tears down the menu and closes any open news or credits. Both paths end
/// by hiding the scores buttons. firstTimeIn only stops the ticket emitter from firing on the first
/// showing.
/// </summary>
public virtual void showMainMenu(bool showMe, bool firstTimeIn){
	if ((isPlayingCrowdNoise) && (crowdSoundAudioSource))
		crowdSoundAudioSource.Pause();
	GamePauseButton.enabled = false;
	if (showMe){
		machines.SetActiveRecursively(false);
		hoops.SetActiveRecursively(false);
		if ((topEmitter) && (!firstTimeIn))
			fireTopEmitter(true, "tickets");
		machineLightingScript.setmachineIsOn(false);
		machineLightingScript.setAllLights(false);
		enableFields(MainMenuGroup, true);
		enableFields(MainMenuScoresGroup, true);
		if (isFreeVersion){
			MainMenuFreeText.enabled = true;
		// This check is nested inside the free-version branch, so the plays-left text appears only
		// for free Android builds that limit plays.
		if ((isAndroidVersion) && (limitNoOfPlays)){
				updatePlaysLeftText();
				MainMenuTimesLeftText.enabled = true;
				if (mobclixIsVisible)
					MainMenuTimesLeftText2.enabled = true;
			}
		}
		MainMenuButtonBuy.enabled = true;
		MainMenuBackground.enabled = true;
		// The layout depends on gameCenterIsAvailable. When it is off, a single Play button sits
		// at y 0 and the Multi and Single buttons are moved to y 20. When it is on, the reverse
		// happens.
		if (!gameCenterIsAvailable){
			int tempInt;
			if (!isAndroidVersion){				
				// Centers the local-scores button horizontally. For example, screenWidth 480 and
				// inset width 100 give x = 240 - 50 = 190.
				float tempFloat = (screenWidth/2) - (MainMenuButtonLocalHS.pixelInset.width/2);
				Rect tempRect = MainMenuButtonLocalHS.pixelInset;
				tempRect.x = tempFloat;
				MainMenuButtonLocalHS.pixelInset = tempRect;
				tempInt = 10;
				Vector3 tempPos1 = MainMenuButtonGlobalHS.transform.position;
				tempPos1.y = tempInt;
				MainMenuButtonGlobalHS.transform.position = tempPos1;
				tempInt = 10;
				Vector3 tempPos2 = MainMenuButtonTrophy.transform.position;
				tempPos2.y = tempInt;
				MainMenuButtonTrophy.transform.position = tempPos2;
			}
			MainMenuButtonPlay.enabled = true;
			MainMenuButtonMulti.enabled = false;
			MainMenuButtonSingle.enabled = false;
			tempInt = 20;
			Vector3 tempPos2b = MainMenuButtonMulti.transform.position;
			tempPos2b.y = tempInt;
			MainMenuButtonMulti.transform.position = tempPos2b;
			tempInt = 20;
			Vector3 tempPos2c = MainMenuButtonSingle.transform.position;
			tempPos2c.y = tempInt;
			MainMenuButtonSingle.transform.position = tempPos2c;
			tempInt = 0;
			Vector3 tempPos2d = MainMenuButtonPlay.transform.position;
			tempPos2d.y = tempInt;
			MainMenuButtonPlay.transform.position = tempPos2d;
		}
		else{
			// The inset x scales with screenWidthMod. For example, a mod of 2 gives 190.
			float tempFloat = 95*screenWidthMod;
			Rect tempRect = MainMenuButtonLocalHS.pixelInset;
			tempRect.x = tempFloat;
			MainMenuButtonLocalHS.pixelInset = tempRect;
			int tempInt = 0;
			Vector3 tempPos1 = MainMenuButtonGlobalHS.transform.position;
			tempPos1.y = tempInt;
			MainMenuButtonGlobalHS.transform.position = tempPos1;
			tempInt = 0;
			Vector3 tempPos2 = MainMenuButtonTrophy.transform.position;
			tempPos2.y = tempInt;
			MainMenuButtonTrophy.transform.position = tempPos2;
			MainMenuButtonPlay.enabled = false;
			MainMenuButtonMulti.enabled = true;
			MainMenuButtonSingle.enabled = true;
			tempInt = 0;
			Vector3 tempPos2b = MainMenuButtonMulti.transform.position;
			tempPos2b.y = tempInt;
			MainMenuButtonMulti.transform.position = tempPos2b;
			tempInt = 0;
			Vector3 tempPos2c = MainMenuButtonSingle.transform.position;
			tempPos2c.y = tempInt;
			MainMenuButtonSingle.transform.position = tempPos2c;
			tempInt = 20;
			Vector3 tempPos2d = MainMenuButtonPlay.transform.position;
			tempPos2d.y = tempInt;
			MainMenuButtonPlay.transform.position = tempPos2d;
		}
		string tempString = TotalTicketsAllTime.ToString();
		// Values with 2, 4 or 6 digits get two leading spaces. For example, 42 becomes "  42",
		// while 7 and 123 are left as they are.
		if ((tempString.Length == 2) || (tempString.Length == 4) || (tempString.Length == 6))
			tempString = 	"  " + tempString;
			MainMenuTotalTicketsAllTime.text = tempString;
		StartCoroutine(startMainMenuFlash());
		showHappyHolidaysMessage();
	}
	else{
		if (topEmitter)
			fireTopEmitter(false, "tickets");
		if (showingNews)
			StartCoroutine(closeNews());
		if (showingCredits)
			StartCoroutine(closeCredits());
		enableFields(MainMenuGroup, false);
		enableFields(MainMenuScoresGroup, false);
		MainMenuButtonBuy.enabled = false;
		if (isFreeVersion)
			MainMenuFreeText.enabled = false;
		if ((isAndroidVersion) && (limitNoOfPlays)){
			MainMenuTimesLeftText.enabled = false;
			MainMenuTimesLeftText2.enabled = false;
		}
		MainMenuBackground.enabled = false;
		mainMenuScript.frontPanelIsOn = false;
	}	
	// Runs on both paths, so the scores buttons are always hidden after this call.
	showScoresButtons(false);
}

/// <summary>
/// Plays a 0.3 second particle burst for four machine types. Only the farm machine also plays a
/// sound, and any other machineType does nothing. If setParticleEmitterForMovingTarget returns
/// false, the coroutine stops with the emitter enabled but not emitting.
/// </summary>
public virtual System.Collections.IEnumerator showMovingTargetOverEffect(int machineType){
	if (machineType == prizeMachineOnTheFarm){
			movingTargetParticleEmitter.enabled = true;
			if(!setParticleEmitterForMovingTarget(machineType))
				yield break;
			movingTargetParticleEmitter.emit = true;
			playAudioClip(cowPieAudio, Vector3.zero, SoundFXVolume, false);
			yield return new WaitForSeconds(0.3f);
			movingTargetParticleEmitter.emit = false;
	}
	else if (machineType == prizeMachineMummysTomb){
			movingTargetParticleEmitter.enabled = true;
			if(!setParticleEmitterForMovingTarget(machineType))
				yield break;
			movingTargetParticleEmitter.emit = true;
			yield return new WaitForSeconds(0.3f);
			movingTargetParticleEmitter.emit = false;
	}
	else if (machineType == prizeMachineGraveyard){
			movingTargetParticleEmitter.enabled = true;
			if(!setParticleEmitterForMovingTarget(machineType))
				yield break;
			movingTargetParticleEmitter.emit = true;
			yield return new WaitForSeconds(0.3f);
			movingTargetParticleEmitter.emit = false;
	}
	else if (machineType == prizeMachineDarkForest){
			movingTargetParticleEmitter.enabled = true;
			if(!setParticleEmitterForMovingTarget(machineType))
				yield break;
			movingTargetParticleEmitter.emit = true;
			yield return new WaitForSeconds(0.3f);
			movingTargetParticleEmitter.emit = false;
	}	
}

/// <summary>
/// Opens the news panel, shows "Loading..." while news is loading, then polls every 0.5 s. After at
/// most 50 checks (about 25 seconds) it stops waiting. The loaded texture and action are shown only
/// if the game is still on the main menu and newsLoaded is set.
/// </summary>
public virtual System.Collections.IEnumerator showNews(){
	int checkCtr = 0;
	if (showingCredits)
		StartCoroutine(closeCredits());
	showingNews = true;	
	// A news type of "1" turns on the third message field, which every other type leaves off.
	if (MessageNewsType == "1")
		enableMessageGroupFields(true, false, true); 
	else
		enableMessageGroupFields(true, false, false);
	StartCoroutine(slideMessageGroup("forward", false));
	if (loadingNews)
		setupMessageGroup("Loading...", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "News", string.Empty, null);
	yield return new WaitForSeconds(0.5f);
	MenuButtonPressed = false;
	while((loadingNews)&&(checkCtr < 50)){
		yield return new WaitForSeconds(0.5f);
		checkCtr++;
	}
	if ((CurrentGameMode == GMMainMenu)&&(newsLoaded)){
		MessageDoNotShowAgainCheckbox.texture = MessageDoNotShowAgainCheckboxUnchecked;
		setupMessageGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, MessageNewsAction, MessageNewsTexture);
	}
}

/// <summary>
/// The isShowingNoMorePlaysMessage flag makes a second call return at once while it is set.
/// MenuButtonPressed is held true for one second while the buy prompt slides in.
/// </summary>
public virtual System.Collections.IEnumerator showNoMorePlaysMessage(){
	if(isShowingNoMorePlaysMessage)
		yield break;
	isShowingNoMorePlaysMessage = true;
	if (showingCredits)
		StartCoroutine(closeCredits());
	MenuButtonPressed = true;	
	enableMessageGroupFields(true, false, false);	
	setupMessageGroup("You have no more plays left.", "If you like the free", "version of Arcade Alley Hoops", "please buy the full version", "by touching here.", string.Empty, "Buy Game?", BuyAction, null); 
	StartCoroutine(slideMessageGroup("forward", false));
	yield return new WaitForSeconds(1);
	MenuButtonPressed = false;
}

/// <summary>
/// Dims the screen with DarkBackground at 35% alpha, refreshes the toggle textures, and fills the
/// name field from PlayerName. On non-Android builds it also sets the login or logout texture
/// before sliding the group in.
/// </summary>
public virtual void showOptions(){
	if (showingNews)
		StartCoroutine(closeNews());
	DarkBackground.enabled = true;
	setBackgroundAlpha(DarkBackground, 0.35f);
	CurrentGameMode = GMOptions;
	showOptionsButtons();
	OptionsNameEntry.text = PlayerName;
	if (!isAndroidVersion){
		if(FacebookBinding.isLoggedIn())
			OptionsButtonFacebook.texture = ButtonFacebookLogout;
		else
			OptionsButtonFacebook.texture = ButtonFacebookLogin;
	}	
	enableOptionsFields(OptionsGroup, true);
	// When KiipEnabled is off or the build is free, the plain background is used and both
	// KiipOn/KiipOff buttons are hidden.
	if ((!KiipEnabled)||(isFreeVersion)){
		OptionsBackground.texture = OptionsNormalBackground;
		OptionsButtonKiipOn.enabled = false;
		OptionsButtonKiipOff.enabled = false;
	}
	else
		OptionsBackground.texture = OptionsKiipBackground;
	slideObject(OptionsGroup, "forward", false);
	MenuButtonPressed = false;
}

/// <summary>
/// Each On/Off pair shows the lit texture on the side that matches its setting, where any non-zero
/// value counts as on. The sound buttons default to x 115 and 165 times screenWidthMod. They move
/// left to 50 and 100 when the Kiip row is shown, so with a mod of 2 they go from 230/330 to
/// 100/200.
/// </summary>
public virtual void showOptionsButtons() {
	if(SoundFXVolume != 0){
		OptionsButtonSoundOn.texture = ButtonTextureOnLit;
		OptionsButtonSoundOff.texture = ButtonTextureOffUnlit;
	}
	else{
		OptionsButtonSoundOn.texture = ButtonTextureOnUnlit;
		OptionsButtonSoundOff.texture = ButtonTextureOffLit;
	}
	if(ScoreSubmitAuto != 0){
		OptionsButtonScoreSubmitOn.texture = ButtonTextureOnLit;
		OptionsButtonScoreSubmitOff.texture = ButtonTextureOffUnlit;
	}
	else{
		OptionsButtonScoreSubmitOn.texture = ButtonTextureOnUnlit;
		OptionsButtonScoreSubmitOff.texture = ButtonTextureOffLit;
	}
	float tempFloat = 115*screenWidthMod;
	Rect tempRect = OptionsButtonSoundOn.pixelInset;
	tempRect.x = tempFloat;
	OptionsButtonSoundOn.pixelInset = tempRect;
	tempFloat = 165*screenWidthMod;
	tempRect = OptionsButtonSoundOff.pixelInset;
	tempRect.x = tempFloat;
	OptionsButtonSoundOff.pixelInset = tempRect;
	if ((KiipEnabled)&&(!isFreeVersion)){
		if(KiipIsOn != 0){
			OptionsButtonKiipOn.texture = ButtonTextureOnLit;
			OptionsButtonKiipOff.texture = ButtonTextureOffUnlit;
		}
		else{
			OptionsButtonKiipOn.texture = ButtonTextureOnUnlit;
			OptionsButtonKiipOff.texture = ButtonTextureOffLit;
		}
		tempFloat = 50*screenWidthMod;
		tempRect = OptionsButtonSoundOn.pixelInset;
		tempRect.x = tempFloat;
		OptionsButtonSoundOn.pixelInset = tempRect;
		tempFloat = 100*screenWidthMod;
		tempRect = OptionsButtonSoundOff.pixelInset;
		tempRect.x = tempFloat;
		OptionsButtonSoundOff.pixelInset = tempRect;
	}
	else{
		// When the Kiip row is hidden, its textures are still reset to the off state.
		OptionsButtonKiipOn.texture = ButtonTextureOnUnlit;
		OptionsButtonKiipOff.texture = ButtonTextureOffLit;
	}
}

public virtual void showPrizes(int displayType){
	if (topEmitter)
		fireTopEmitter(false, "tickets");
	CurrentGameMode = GMPrizes;
	// The prize display object is activated before initPrizes runs, so the menu script sets itself
	// up on an active object.
	PrizesDisplay.gameObject.active = true;
	PrizesMenuScript.initPrizes(displayType);
}

/// <summary>
/// Moves the wheel to wheelYPos and starts its animation on the wheel's own script. With
/// timedDisplay false the wheel keeps spinning, and the caller must stop it and hide the renderer.
/// With true, it is stopped and hidden after displayLength seconds.
/// </summary>
public virtual System.Collections.IEnumerator showProgressWheel(bool timedDisplay, float displayLength, float wheelYPos){
	progressWheel.renderer.enabled = true;
	float tempFloat = wheelYPos;
	Vector3 tempPos = progressWheel.transform.position;
	tempPos.y = tempFloat;
	progressWheel.transform.position = tempPos;
	progressWheelScript.StartCoroutine(progressWheelScript.runAnimation());
	if(timedDisplay){
		yield return new WaitForSeconds(displayLength);
		progressWheelScript.stopAnimation();
		progressWheel.renderer.enabled = false;
	}
}

public virtual void showResetAchievementsMessage(){
	// The flag is set before the confirmation prompt slides in. This prompt and the local-scores
	// one both enable the second message field, which the other message screens leave off.
	showingResetAchievementsMessage = true;
	enableMessageGroupFields(true, true, false);	
	setupMessageGroup("This will reset", "all achievement data.", "Do you wish", "to continue?", string.Empty, string.Empty, "Reset Achievements?", string.Empty, null); 
	StartCoroutine(slideMessageGroup("forward", false));
	MenuButtonPressed = false;
}

public virtual void showResetLocalScoresMessage(){
	// Works like the achievements prompt, but sets its own flag and uses its own text.
	showingResetLocalScoresMessage = true;
	enableMessageGroupFields(true, true, false);	
	setupMessageGroup("This will reset", "all local score data.", "Do you wish", "to continue?", string.Empty, string.Empty, "Reset Local Scores?", string.Empty, null); 
	StartCoroutine(slideMessageGroup("forward", false));
	MenuButtonPressed = false;
}

/// <summary>
/// Shows or hides the scores background, the three score buttons and the close button together,
/// keeps scoresButtonsAreDisplayed in step, and clears MenuButtonPressed either way.
/// </summary>
public virtual void showScoresButtons(bool showEm){
	if (!showEm){
		scoresButtonsAreDisplayed = false;
		MainMenuScoresBackground.enabled = false;
		MainMenuButtonLocalHS.enabled = false;
		MainMenuButtonGlobalHS.enabled = false;
		MainMenuButtonTrophy.enabled = false;
		MainMenuScoresButtonClose.enabled = false;
	}
	else{
		scoresButtonsAreDisplayed = true;
		MainMenuScoresBackground.enabled = true;
		MainMenuButtonLocalHS.enabled = true;
		MainMenuButtonGlobalHS.enabled = true;
		MainMenuButtonTrophy.enabled = true;
		MainMenuScoresButtonClose.enabled = true;
	}
	MenuButtonPressed = false;
}

public virtual void showStartMessage(){
	// Nothing is shown while cannotRollBall is set. Otherwise it uses the same mode-to-message
	// choice that ends showTheCountdown, with old school as the fallback.
	if(!cannotRollBall){
		if(CurrentGameMode == GMThreePointShootout)
			StartCoroutine(flash3PTShootoutMessage(true, string.Empty));
		else if (CurrentGameMode == GMInTheBonus)
			StartCoroutine(flashBonusMessage(true));
		else
			StartCoroutine(flashOldSchoolMessage(true));
	}
}

/// <summary>
/// Ignored in game-over and options modes. On the main menu it stores the picture as the news
/// texture and marks news as loaded. For type "1" news it may then open the news screen on its own
/// if no other message is showing.
/// </summary>
public virtual void showTexture(Texture picture, float recNo){
	if((CurrentGameMode == GMGameOver)||(CurrentGameMode == GMOptions))
		return;
	if (CurrentGameMode == GMMainMenu){
		setupMessageGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,MessageAction, null);
		MessageNewsTexture = picture;
		newsLoaded = true;
		loadingNews = false;
		retrievingNewTexture = false;
		if((MessageNewsType == "1")&&(!showingAutoMessage)&&(!showingNews)&&(!showingHappyHolidaysMessage)){
			String[] tempActionSplit = null;
			// MessageNewsAction must hold at least two "|"-separated parts, because part 1 is
			// checked for AdventurePack. That item is skipped once the pack is downloaded.
			tempActionSplit = MessageNewsAction.Split("|"[0]);
			if ((adventurePackDownloaded != 0)&&(tempActionSplit[1].IndexOf("AdventurePack") > -1))
				return;
			System.TimeSpan diff = new System.TimeSpan();
			// The saved record for this item is "~"-separated, with field 1 holding the date it
			// was saved and an optional field 2 holding the viewed flag. If no record exists, the
			// built-in default string is used.
			String tempString = PlayerPrefs.GetString("News"+MessageNewsItemID, "URL|http://www.gamestudio.example|0|0~03/22/2001 18:40:12~0");
			String[] saveStringSplit = tempString.Split("~"[0]);
			String dateSaved = saveStringSplit[1];
			String itemViewed = "0";
			if (saveStringSplit.Length > 2)
				itemViewed = saveStringSplit[2];
			// DateTime.Parse throws FormatException if programInstallDate is not valid date text.
			// Nothing is shown until the install is at least hoursBeforeShowingFirstAutoMessage
			// hours old.
			diff = System.DateTime.Now.Subtract(System.DateTime.Parse(programInstallDate));
			if (diff.TotalHours < hoursBeforeShowingFirstAutoMessage)
				return;
			diff = System.DateTime.Now.Subtract(System.DateTime.Parse(dateSaved));
			// A non-numeric argument falls back to 72 hours. For example, a record saved 100 hours
			// ago and not marked viewed gives 100 > 72, so showNews starts.
			if(!isNumeric(MessageNewsArg1))
				MessageNewsArg1 = "72";
			if ((diff.TotalHours > UnityScript.Lang.UnityBuiltins.parseFloat(MessageNewsArg1))&&(itemViewed != "1"))
				StartCoroutine(showNews());		
		 }
	}
}	

/// <summary>
/// Shows READY, SET and GO while the machine flashes and the hoops move into place. After READY and
/// SET the machine goes off for 0.5 s and back on for 0.5 s, and after GO the loop ends with no
/// wait. It then sets up the hoops for the current mode, flashes once more, turns the machine
/// lights on and shows the mode's start message.
/// </summary>
public virtual System.Collections.IEnumerator showTheCountdown(){	
	float countDown = 3;
	flashMachine(true);
	StartCoroutine(moveHoopsIntoPlace());
	while(countDown > 0){
		if (countDown == 3)
			displayStaticMessage(true, "READY", Color.red, false, 0.8f);
		else if (countDown == 2)
			displayStaticMessage(true, "SET", Color.yellow, false, 0.8f);
		else if (countDown == 1)
			displayStaticMessage(true, "GO", Color.green, false, 0.8f);
		if(countDown > 1){
			yield return new WaitForSeconds(.5f);
			flashMachine(false);
			yield return new WaitForSeconds(.5f);
			flashMachine(true);	
		}			
		countDown --;
	}	
	// These are separate ifs, not an else-if chain. Each one records the high-score table to show
	// and sends the mode's setup message to the hoops. Old school first resets its sub-mode to
	// normal.
	if(CurrentGameMode == GMThreePointShootout){
		currentHighScoreDisplay = GMThreePointShootout;
		sendMessageToHoops("setupForThreePointShootout", false, 1, string.Empty);		
		machineDarkenBackground.renderer.enabled = showDarkBackground;
	}
	if (CurrentGameMode == GMInTheBonus){
		currentHighScoreDisplay = GMInTheBonus;
		sendMessageToHoops("setupForInTheBonus", false, 0, string.Empty);		
		machineDarkenBackground.renderer.enabled = showDarkBackground;
	}
	if (CurrentGameMode == GMOldSchool){
		oldSchoolGameMode = OSGameModeNormal;
		currentHighScoreDisplay = GMOldSchool;
		sendMessageToHoops("setupForOldSchool", false, oldSchoolGameMode, string.Empty);		
		machineDarkenBackground.renderer.enabled = showDarkBackground;
	}
	yield return new WaitForSeconds(.5f);
	flashMachine(false);
	yield return new WaitForSeconds(.5f);
	flashMachine(true);
	machineLightingScript.setmachineIsOn(true);
	machineLightingScript.StartCoroutine(machineLightingScript.flashMachineLightsForGame());
	// restartingGame is cleared only after the lights are running, just before the start message.
	restartingGame = false;
	if(CurrentGameMode == GMThreePointShootout)
		StartCoroutine(flash3PTShootoutMessage(true, string.Empty));
	else if (CurrentGameMode == GMInTheBonus)
		StartCoroutine(flashBonusMessage(true));
	else
		StartCoroutine(flashOldSchoolMessage(true));
}

/// <summary>
/// Counts the tickets won up on the game-over screen (ShowTicketsWonGenerator).
/// </summary>
public virtual System.Collections.IEnumerator showTicketsWon(int ticketCount, int startingTicketCount){
	// Each call builds a new generator bound to this controller, so every coroutine run gets its
	// own enumerator state.
	return new ShowTicketsWonGenerator(ticketCount, startingTicketCount, this).GetEnumerator();
}

/// <summary>
/// Scans every prize record. A custom type "2" that is in use sets the machine skin. A custom type
/// "1" that is in use fills a ball slot chosen by its extra info ("1" is the default ball, "2" to
/// "5" are bonus slots 1 to 4, and "0" is skipped). A later match overwrites an earlier one.
/// </summary>
public virtual void skinMachineAndBall() {
	String[] tempPrizeSplit = null;
	currentBonus1BallSkin = -1;
	currentBonus2BallSkin = -1;
	currentBonus3BallSkin = -1;
	currentBonus4BallSkin = -1;
	currentDefaultBallType = -1;
	for (int counter = 0; counter < totalPrizes; counter++) {
		tempPrizeSplit = Prizes[counter].Split("~"[0]);
		if ((tempPrizeSplit[currentPrizeCustomPrizeType] == "2") && (tempPrizeSplit[currentPrizeInUse] == "1")){
			setMachineSkin(counter);
		}
		if ((tempPrizeSplit[currentPrizeCustomPrizeType] == "1") && (tempPrizeSplit[currentPrizeInUse] == "1")){
			if(tempPrizeSplit[currentPrizeAdditionalInfo] == "0")
				continue;
			else if(tempPrizeSplit[currentPrizeAdditionalInfo] == "1")
				currentDefaultBallType = counter;
			else if(tempPrizeSplit[currentPrizeAdditionalInfo] == "2")
				currentBonus1BallSkin = counter;
			else if(tempPrizeSplit[currentPrizeAdditionalInfo] == "3")
				currentBonus2BallSkin = counter;
			else if(tempPrizeSplit[currentPrizeAdditionalInfo] == "4")
				currentBonus3BallSkin = counter;
			else if(tempPrizeSplit[currentPrizeAdditionalInfo] == "5")
				currentBonus4BallSkin = counter;
		}
	}
	// With no default ball selected, the normal ball becomes the default, and its record is
	// rewritten as quantity~type~1~1 both in PlayerPrefs and in Prizes.
	if(currentDefaultBallType == -1){
			currentDefaultBallType = prizeBallNormal;
			tempPrizeSplit = Prizes[prizeBallNormal].Split("~"[0]);
			String newString =  (String)(tempPrizeSplit[currentPrizeQuantity] + "~" + tempPrizeSplit[currentPrizeCustomPrizeType] + "~1~1");
			PlayerPrefs.SetString("Prize"+prizeBallNormal, newString);
			Prizes[prizeBallNormal] = newString;
	}
	// Any bonus slot still at -1 inherits the default. For example, if only prize 3 has info "2",
	// slot 1 is 3 and slots 2 to 4 use the default ball.
	if (currentBonus1BallSkin == -1)
			currentBonus1BallSkin = currentDefaultBallType;
	if (currentBonus2BallSkin == -1)
			currentBonus2BallSkin = currentDefaultBallType;
	if (currentBonus3BallSkin == -1)
			currentBonus3BallSkin = currentDefaultBallType;
	if (currentBonus4BallSkin == -1)
			currentBonus4BallSkin = currentDefaultBallType;
}

/// <summary>
/// In the high-score screen the results are passed on to the menu script. In game-over or options
/// mode they are parsed here instead.
/// </summary>
public virtual void ShowResults(string resultsString, string hsMode, float noOfFields){
	if (CurrentGameMode == GMHighScores){
		HighScoresMenuScript.ShowResults(resultsString, hsMode, noOfFields);
	}
	else if ((CurrentGameMode == GMGameOver)||(CurrentGameMode == GMOptions)){
		String nameStr = string.Empty;
		String scoreStr = string.Empty;
		String shotsStr = string.Empty;
		float ctr = 0;
		// The loop stops one short of the split length, so the piece after a trailing ";" is not
		// used. Each row uses noOfFields entries in order: name, then score if there are more than
		// 1, then shots if there are more than 2.
		String[] titleStr = resultsString.Split(";"[0]);
		String ctrStr = null;
		System.Single strLength;
		for (int i = 0; i < titleStr.Length - 1; i++) {
			ctrStr = (ctr + 1).ToString();
			strLength = ctrStr.Length;
			// Rank prefixes are "1. " to "9. " with a space and "10." onward without one. Each
			// entry is followed by two line breaks.
			if (strLength == 1)
				ctrStr = ctrStr + ". ";
			if (strLength > 1)
				ctrStr = ctrStr + ".";
			nameStr = nameStr + ctrStr + titleStr[i] + "\r\n" + "\r\n";
			if (noOfFields > 1) {
				i++;
				scoreStr = scoreStr + titleStr[i] + "\r\n" + "\r\n";
			}
			if (noOfFields > 2) {
				i++;
				shotsStr = shotsStr + titleStr[i] + "\r\n" + "\r\n";
			}
			ctr ++;
		}		
	}	
}

/// <summary>
/// Only "back" and "forward" do anything, and any other dir is ignored. The slide runs as a
/// coroutine on the object's SlideIt component, so that component must be present.
/// </summary>
public virtual void slideObject(Transform objectToSlide, String dir, bool playSoundUponCompletion) {
	SlideIt slideScript = (SlideIt) objectToSlide.GetComponent("SlideIt");
	if(dir == "back")
		slideScript.StartCoroutine(slideScript.slideBack(clickAudio, SoundFXVolume, playSoundUponCompletion));
	if(dir == "forward")
		slideScript.StartCoroutine(slideScript.slideForward(clickAudio, SoundFXVolume, playSoundUponCompletion));
}

/// <summary>
/// Going back hides the message dimmer immediately. Going forward hides it first, waits 0.5 s after
/// the slide starts, and then turns it on only if DarkBackground is off, so the two dark overlays
/// are never on together.
/// </summary>
public virtual System.Collections.IEnumerator slideMessageGroup(String dir, bool playSoundUponCompletion) {
	SlideIt slideScript = (SlideIt) MessageGroup.GetComponent("SlideIt");	
	if(dir == "back"){
		slideScript.StartCoroutine(slideScript.slideBack(clickAudio, SoundFXVolume, playSoundUponCompletion));
		MessageDarkBackground.enabled = false;
	}
	if(dir == "forward"){
		MessageDarkBackground.enabled = false;
	    slideScript.StartCoroutine(slideScript.slideForward(clickAudio, SoundFXVolume, playSoundUponCompletion));
	    yield return new WaitForSeconds(.5f);
	    if(!DarkBackground.enabled)
			MessageDarkBackground.enabled = true;
	}    
}

}
