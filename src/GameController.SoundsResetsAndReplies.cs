/*
 * Runs the game controller's sounds, option toggles, resets, pause and restart flow, and replies
 * from server requests. Sounds either go through short-lived GameObjects that are destroyed when
 * their clip ends, or through one cached AudioSource per kind (bonus, crowd, timer, ball roll)
 * that is created on first use and reused. optionsButtonHit later sets those cached sources to
 * match SoundFXVolume. The server reply handlers split a semicolon-separated string, ignore
 * replies that start with an error prefix, and copy the values into fields and PlayerPrefs.
 * rollBall turns the last swipe into ball velocity and picks a ball skin for the game mode, and
 * sendMessageToHoops sends one named command to hoop scripts 1 through 5.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
public partial class GameController : MonoBehaviour{
	/// <summary>
	/// Opens the on-screen keyboard with PlayerName already filled in and sets keyboardIsDisplayed
	/// so other code can watch for the entry. All state changes happen before the one-second wait,
	/// so the wait only delays when this coroutine ends.
	/// </summary>
	public virtual IEnumerator  openKeyboardForNameEntry (){
		myKeyboard = iPhoneKeyboard.Open (PlayerName, iPhoneKeyboardType.Default);
		keyboardIsDisplayed = true;
		MenuButtonPressed = false;
		yield return new WaitForSeconds  (1);
	}

	/// <summary>
	/// Each case sets the option field to 1 or 0 and stores it under a key with the same name, as a
	/// float. A buttonType that matches no case changes nothing, but the buttons are still redrawn.
	/// </summary>
	public virtual void  optionsButtonHit ( string buttonType  ){
    	 switch(buttonType){
    	 case "ScoreSubmitOn":
			ScoreSubmitAuto = 1;
			PlayerPrefs.SetFloat("ScoreSubmitAuto", ScoreSubmitAuto);
    	 break;
    	 case "ScoresSubmitOff":
			ScoreSubmitAuto = 0;
			PlayerPrefs.SetFloat("ScoreSubmitAuto", ScoreSubmitAuto);
    	 break;
    	 case "SoundsOn":
			SoundFXVolume = 1;
			PlayerPrefs.SetFloat("SoundFXVolume", SoundFXVolume);
			mainMenuMusicAudioSource.volume = 1;
    	 break;
    	 case "SoundsOff":
			SoundFXVolume = 0;
			PlayerPrefs.SetFloat("SoundFXVolume", SoundFXVolume);
			mainMenuMusicAudioSource.volume = 0;
			// The crowd source is created lazily by playCrowdSound, so it may not exist yet.
			if(crowdSoundAudioSource)
				crowdSoundAudioSource.volume = 0;
    	 break;
    	 case "KiipOn":
			KiipIsOn = 1;
			PlayerPrefs.SetFloat("KiipIsOn", KiipIsOn);
    	 break;
    	 case "KiipOff":
			KiipIsOn = 0;
			PlayerPrefs.SetFloat("KiipIsOn", KiipIsOn);
    	 break;
		}
		// Redraws the option buttons so they show the values just changed.
		showOptionsButtons ();
        // After a sound toggle, every cached AudioSource that already exists is set to the new
        // volume, 0 or 1. The timer and roll sources that are created later read SoundFXVolume at
        // creation, and bonus and crowd sounds take the volume their caller passes in.
        if(buttonType == "SoundsOn" || buttonType == "SoundsOff")
            {
             if(mainMenuMusicAudioSource)
                 mainMenuMusicAudioSource.volume = SoundFXVolume;
             if(crowdSoundAudioSource)
                 crowdSoundAudioSource.volume = SoundFXVolume;
             if(bonusSoundAudioSource)
                 bonusSoundAudioSource.volume = SoundFXVolume;
             if(timerBeepAudioSource)
                 timerBeepAudioSource.volume = SoundFXVolume;
             if(buttonClickAudioSource)
                 buttonClickAudioSource.volume = SoundFXVolume;
             if(ballRollAudioSource)
                 ballRollAudioSource.volume = SoundFXVolume;
            }
	}

	/// <summary>
	/// MessageAction is a pipe-separated string whose first field names the action. For "URL", the
	/// second field is opened, and any other kind opens nothing.
	/// </summary>
	public virtual void  performMessageAction (){
		// "|"[0] is the char '|', which selects the Split(char) overload.
		string[] actionArray = MessageAction.Split("|"[0]);
		string option = null;
		
		option = actionArray[0];
		switch(option){
			case "URL":
                Application.OpenURL(actionArray[1]);
				break;
		}
		
		// GameRateRequest is set by returnAdditionalGameInfo when the request type is 99. Acting
		// on such a message stores GameHasBeenRated = 1, and returnAdditionalGameInfo then hides
		// later rating prompts.
		if(GameRateRequest == true){
			GameHasBeenRated = 1;
			PlayerPrefs.SetFloat("GameHasBeenRated", GameHasBeenRated);
		}	
	}

	/// <summary>
	/// Each call makes a new GameObject with its own AudioSource. A non-looping sound is destroyed
	/// after clip.length seconds, which is when playback ends. A looping one stays until the caller
	/// removes it, which is why the source is returned.
	/// </summary>
	public virtual AudioSource  playAudioClip ( AudioClip  clip ,   Vector3  position ,   float volume ,   bool loop  ){
	    var go = new GameObject( "One Shot Audio" );
		go.transform.position = position;
	    var source = go.AddComponent(typeof(AudioSource)) as AudioSource;
	    source.clip = clip;
	    source.loop = loop;
	    source.volume = volume;
	    source.Play();
	    if(!loop)
	      Destroy( go, clip.length );
	    return source;	
	}

	/// <summary>
	/// Reuses one cached bonus source and creates it only on the first call, so position matters
	/// only then. Each call replaces the clip and calls Play, which cuts off a bonus sound that is
	/// still playing. isPlayingBonusAudio is set here but never cleared here.
	/// </summary>
	public virtual void  playBonusSound ( AudioClip  clip ,   Vector3  position ,   float volume ,  bool loop  ){
		if (!bonusSoundAudioSource ) {
		    var go = new GameObject( "One Shot Audio" );
			go.transform.position = position;
			bonusSoundAudioSource = go.AddComponent(typeof(AudioSource)) as AudioSource;
		}
	    bonusSoundAudioSource.clip = clip;
	    bonusSoundAudioSource.loop = loop;
	    bonusSoundAudioSource.volume = volume;
	    bonusSoundAudioSource.Play();
	    
	    isPlayingBonusAudio = true;
	}

	/// <summary>
	/// Same lazy, single-source pattern as playBonusSound, used for the crowd noise;
	/// restartGameBackgroundSound calls it with loop set to true.
	/// </summary>
	public virtual void  playCrowdSound ( AudioClip  clip ,   Vector3  position ,   float volume ,   bool loop  ){
		if (!crowdSoundAudioSource ) {
		    var go = new GameObject( "One Shot Audio" );
			go.transform.position = position;
			crowdSoundAudioSource = go.AddComponent(typeof(AudioSource)) as AudioSource;
		}
	    crowdSoundAudioSource.clip = clip;
	    crowdSoundAudioSource.loop = loop;
	    crowdSoundAudioSource.volume = volume;
	    crowdSoundAudioSource.Play();
	}

	/// <summary>
	/// Clip, loop and volume are set only when the source is created; after that, only
	/// optionsButtonHit changes the volume. Play restarts the beep from the beginning if it is
	/// still sounding.
	/// </summary>
	public virtual void  playTimerSound (){
		if (!timerBeepAudioSource )
		{
		    var go = new GameObject( "One Shot Audio" );
			go.transform.position = Vector3.zero;
			timerBeepAudioSource = go.AddComponent(typeof(AudioSource)) as AudioSource;
		    timerBeepAudioSource.clip = timerBeepAudioClip;
		    timerBeepAudioSource.loop = false;
		    timerBeepAudioSource.volume = SoundFXVolume;
		}
	    timerBeepAudioSource.Play();
	}

	/// <summary>
	/// The prize cow ball plays cowPieAudio. Any other ball type plays the two-point basket sound,
	/// each through a new one-shot object.
	/// </summary>
	public virtual void  playMadeBasketSound ( int ballType  ){
		if(ballType == prizeCowBall)
			playAudioClip( cowPieAudio , Vector3.zero , SoundFXVolume , false );
		else
			playAudioClip( twoPointBasketSound , Vector3.zero , SoundFXVolume , false );
	}

	/// <summary>
	/// Same creation-once pattern as playTimerSound, for the rolling sound that rollBall starts.
	/// </summary>
	public virtual void  playRollBallSound (){
		if (!ballRollAudioSource )
		{
		    var go = new GameObject( "One Shot Audio" );
			go.transform.position = Vector3.zero;
			ballRollAudioSource = go.AddComponent(typeof(AudioSource)) as AudioSource;
		    ballRollAudioSource.clip = rollBallAudioClip;
		    ballRollAudioSource.loop = false;
		    ballRollAudioSource.volume = SoundFXVolume;
		}
	    ballRollAudioSource.Play();
	}

	/// <summary>
	/// Spawns a visible copy of debugMarker at pos and destroys it 2 seconds later.
	/// </summary>
	public virtual void  placeMarker ( Vector3  pos ,   float zRot  ){
		Transform newMarker = null;
         
		newMarker = Instantiate ( debugMarker, pos, debugMarker.rotation) as Transform;
		Quaternion markerRotation = newMarker.rotation;
		// zRot goes straight into the quaternion's y component, not through an Euler conversion,
		// so it is not an angle in degrees.
		markerRotation.y = zRot;
		newMarker.rotation = markerRotation;
		newMarker.GetComponent<Renderer>().enabled = true;
		GameObject go = newMarker.gameObject;
		Destroy( go, 2 );
	}

	public virtual void  playAudioForScript ( String audioFile  ){
	// Plays the game-over sound when audioFile equals GMGameOver, or the clank for the literal
	// "ballClank"; any other string plays nothing.
	if(object.Equals(audioFile, GMGameOver))
	        playAudioClip( gameOverAudio , Vector3.zero , SoundFXVolume , false );
	else if(audioFile == "ballClank")
	        playAudioClip( ballClank , Vector3.zero , SoundFXVolume , false );
	}

	/// <summary>
	/// Sets the Kiip profile before saving the moment named by rewardString: alias from PlayerName,
	/// email from currentEmailAddress, an empty gender, and a birthday of the current time.
	/// </summary>
	public virtual void  requestKiipReward (String rewardString){
	
	  Kiip.instance.alias = PlayerName;
	  Kiip.instance.gender = String.Empty;
	  Kiip.instance.birthday = DateTime.Now;
	  Kiip.instance.email = currentEmailAddress;
	  Kiip.saveMoment(rewardString);
	}

	// Watch for Kiip rewards and add their tickets.
	public virtual IEnumerator monitorForBrandedMoments (){
		// The loop lives in MonitorForBrandedMomentsGenerator, which gets this controller. Each
		// call builds a new generator, so every StartCoroutine gets its own enumerator.
		return new MonitorForBrandedMomentsGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Game Center is reset only when it is available, but the local flags "achievement1" through
	/// "achievementN" (N = totalAchievements, inclusive) are zeroed in every case.
	/// </summary>
	public virtual void  resetAchievements (){
		if(gameCenterIsAvailable){
			GameCenterBinding.resetAchievements();
		}
		
		for (var achievementNo = 1; achievementNo <= totalAchievements; achievementNo++){
			PlayerPrefs.SetFloat("achievement"+ achievementNo, 0);
		}
	}

	public virtual void  resetLocalScores (){
		var hsCounter = 0;
		
		// loop thru the 10 scores in each game mode and reset them each...

		for (hsCounter = 0; hsCounter < 10; hsCounter++){
			// Keys look like "HS" + mode + "_Score1" through "_Score10", with matching _Name and
			// _Date keys. Three modes times 10 ranks times 3 fields gives 90 keys deleted.
			PlayerPrefs.DeleteKey("HS" + GMInTheBonus + "_Score" + (hsCounter + 1));
			PlayerPrefs.DeleteKey("HS" + GMInTheBonus + "_Name" + (hsCounter + 1));
			PlayerPrefs.DeleteKey("HS" + GMInTheBonus + "_Date" + (hsCounter + 1));
			
			PlayerPrefs.DeleteKey("HS" + GMOldSchool + "_Score" + (hsCounter + 1));
			PlayerPrefs.DeleteKey("HS" + GMOldSchool + "_Name" + (hsCounter + 1));
			PlayerPrefs.DeleteKey("HS" + GMOldSchool + "_Date" + (hsCounter + 1));
			
			PlayerPrefs.DeleteKey("HS" + GMThreePointShootout + "_Score" + (hsCounter + 1));
			PlayerPrefs.DeleteKey("HS" + GMThreePointShootout + "_Name" + (hsCounter + 1));
			PlayerPrefs.DeleteKey("HS" + GMThreePointShootout + "_Date" + (hsCounter + 1));
		}
	}

	/// <summary>
	/// The steps run in this order: slide the pause buttons away, disable the pause group and the
	/// pause button, set restartingGame, start gameIsOver(true, false), clear the pause, and
	/// restore the mode saved at pause. It then shows "RESTARTING" over a half-dimmed background
	/// with the progress wheel.
	/// </summary>
	public virtual IEnumerator  restartGame (){
	
		StartCoroutine(slideGamePausedButtons ("back"));
		
		enableFields(GamePausedGroup, false);
		
		GamePauseButton.enabled = false;
		restartingGame = true;

		StartCoroutine(gameIsOver(true, false));
		
		gameIsPaused = false;
		
		CurrentGameMode = holdGameModeForPause;
		
		displayStaticMessage (false, "RESTARTING", Color.yellow, false, 0);
	
		setBackgroundAlpha(DarkBackground, 0.5f);
	
		DarkBackground.enabled = true;
		
		StartCoroutine(showProgressWheel (true, 1.2f, 1));

		// Started coroutines run alongside this one and are not awaited. This 1.3 second wait is
		// the only thing that keeps the restart message and wheel on screen before startNewGame
		// begins.
		yield return new WaitForSeconds  (1.3f);
	
		StartCoroutine(startNewGame(false));
		
		MenuButtonPressed = false;
	
		// Disables the pause group a second time after the wait, then removes the dark background.
		enableFields(GamePausedGroup, false);
	
		DarkBackground.enabled = false;
	}

	/// <summary>
	/// The pause check runs only before the delay, so pausing during the wait does not stop the
	/// crowd sound. If the crowd source is missing, playCrowdSound creates it looping and starts
	/// it, and the Play below restarts it.
	/// </summary>
	public virtual IEnumerator  restartGameBackgroundSound (float delayTime){
		if(gameIsPaused)
			yield break;
		yield return new WaitForSeconds  (delayTime);
		// start crowd noise sound...
		if(!crowdSoundAudioSource)
			playCrowdSound ( crowd , Vector3.zero , SoundFXVolume , true );
		
		crowdSoundAudioSource.Play();
		
		isPlayingCrowdNoise = true;	
	}

	public virtual void  restoreBackgroundAlpha ( GUITexture backgroundToRestore  ){
		// Finds the FadeIt component by its type name and asks it to restore the background's
		// alpha.
		FadeIt fadingScript = backgroundToRestore.GetComponent("FadeIt") as FadeIt;
		fadingScript.restoreAlpha();
	}

	/// <summary>
	/// Slides the pause buttons away, unpauses through updatePause, clears cancelTimer and restores
	/// the mode saved at pause. After half a second it hides the pause group and the dark
	/// background.
	/// </summary>
	public virtual IEnumerator  resumeGame (){

	StartCoroutine(slideGamePausedButtons ("back"));
	
	updatePause (false, true, true);
	
	cancelTimer = false;
	
	CurrentGameMode = holdGameModeForPause;
	
	yield return new WaitForSeconds  (0.5f);

	enableFields(GamePausedGroup, false);
	
	DarkBackground.enabled = false;
	
	MenuButtonPressed = false;
	}

	public virtual void  retrieveHighScores ( String gameMode  ){
	
		// Asks for the local table with argument 3. The reply is "names;scores", with the first
		// part going to the names text and the second to the scores text.
		String hsInfo = HighScoresScript.RetrieveLocalHighScores ( gameMode  , "Local", 3 );
		
		string[] hsArray = hsInfo.Split(";"[0]);
	
		HighScoresNames.text = hsArray[0];
		HighScoresScores.text = hsArray[1];
		MenuButtonPressed = false;
	}

	public virtual void  returnAdditionalGameInfo ( String resultsString  ){
		// Reply fields are [0] news count, [1] message flag and [2] request type. A message is
		// shown only if the flag is 1, it was not viewed today, the mode is the main menu, and no
		// auto, news or holiday message is showing.
		string[] infoArray = resultsString.Split(";"[0]);
		bool showMessage = true;
		string today = DateTime.Now.ToString();
		bool alreadyViewedToday = false;
		float newsCount;
		float messageFlag;
		float requestType;

		if(resultsString.Length > 0){
			// Replies that start with "Error" are ignored.
			if(resultsString.Substring(0, 5) == "Error")
				return;

			newsCount = UnityBuiltins.parseFloat(infoArray[0]);

			// Compares the first five characters of the stored and current DateTime.ToString()
			// text, so what counts as the same day depends on the culture's date format.
			if(LastViewDate.Substring(0, 5) == today.Substring(0, 5))
				alreadyViewedToday = true;

			messageFlag = UnityBuiltins.parseFloat(infoArray[1]);
			requestType = UnityBuiltins.parseFloat(infoArray[2]);

			if(messageFlag == 1 && !alreadyViewedToday && CurrentGameMode == GMMainMenu){
				// Request type 99 marks a rating request. If the game was already rated it is not
				// shown, but GameRateRequest stays true.
				if(requestType == 99){
					GameRateRequest = true;
					if(GameHasBeenRated != 0)
						showMessage = false;
				}
				else
					GameRateRequest = false;

				if(!showingAutoMessage && !showingNews && !showingHappyHolidaysMessage){
					if(showMessage){
						// Recording the view time here keeps the same message from showing again
						// on the same day.
						LastViewDate = DateTime.Now.ToString();
						PlayerPrefs.SetString("LastViewDate", LastViewDate);
						StartCoroutine(showNews());
					}
				}
			}
		}
	}

	public virtual void  returnNews ( String resultsString  ){
		// Replies that arrive when no news request is pending are dropped. Every path past this
		// guard clears loadingNews.
		if(!loadingNews)
			return;

		string[] newsArray = resultsString.Split(";"[0]);
		bool newsError = false;
		string[] actionArray = null;

		// A valid reply is longer than 5 characters, does not start with "Error", and has at least
		// 3 fields: item id, image source and action.
		if(resultsString.Length > 5){
			if(resultsString.Substring(0, 5) == "Error")
				newsError = true;
		}
		else{
			newsError = true;
		}

		if(!newsError){
			if(newsArray.Length > 2){
				MessageNewsItemID = newsArray[0];
				MessageNewsAction = newsArray[2];
				// The action string is pipe-separated and needs at least four fields; field 2 is
				// the news type and field 3 its argument.
				actionArray = MessageNewsAction.Split("|"[0]);
				MessageNewsType = actionArray[2];
				MessageNewsArg1 = actionArray[3];
				setupMessageGroup("News found, retrieving...", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, "News", MessageNewsAction, null);
				// Starts the image download on PHPScript's own coroutine runner, tagged "GC", and
				// marks retrievingNewTexture so the texture can be picked up when it arrives.
				PHPScript.StartCoroutine(PHPScript.retrieveTexture(String.Empty, newsArray[1], 1, "GC"));
				retrievingNewTexture = true;
				loadingNews = false;
			}
			else{
				newsError = true;
				loadingNews = false;
			}
		}

		// On any error, the message falls back to the previously stored MessageNewsAction and
		// MessageNewsTexture.
		if(newsError){
			MessageAction = MessageNewsAction;
			MessageTexture.texture = MessageNewsTexture;
			loadingNews = false;
		}
	}

	public virtual void  returnInstallInfo ( String resultsString  ){
		// Field [1] is the server's count of plays left. Replies that start with "Err" are
		// ignored.
		string[] installArray = resultsString.Split(";"[0]);
		float serverTimesLeft;

		if(resultsString.Length > 0){
			if(resultsString.Substring(0, 3) == "Err")
				return;

			// A non-numeric count is replaced with maxTimesPlayed, and the server is told to
			// update its install record.
			if(!isNumeric(installArray[1])){
				installArray[1] = maxTimesPlayed.ToString();
				PHPScript.StartCoroutine(PHPScript.updateInstallInfo());
			}

			serverTimesLeft = UnityBuiltins.parseFloat(installArray[1]);

			// The local count can only go down. With server 3 and local 5, local becomes 3 and is
			// saved; with server 7 and local 5, nothing changes.
			if(serverTimesLeft < timesLeft){
				timesLeft = serverTimesLeft;
				PlayerPrefs.SetFloat("timesLeft", timesLeft);
				updatePlaysLeftText();
			}
		}
	}

	public virtual void  returnInstallInfoaOld ( String resultsString  ){
		// Field [0] is the server's count of plays, and each side ends up with the larger of the
		// two values.
		string[] installArray = resultsString.Split(";"[0]);
		bool updateServer = false;
		float serverTimesPlayed;

		if(resultsString.Length > 0){
			if(resultsString.Substring(0, 5) == "Error")
				return;

			serverTimesPlayed = UnityBuiltins.parseFloat(installArray[0]);

			// With local 4 and server 2, the server is marked for update to 4. With local 4 and
			// server 6, local becomes 6 and is saved.
			if(serverTimesPlayed < timesPlayed){
				serverTimesPlayed = timesPlayed;
				updateServer = true;
			}

			if(serverTimesPlayed > timesPlayed){
				timesPlayed = serverTimesPlayed;
				PlayerPrefs.SetFloat("timesPlayed", timesPlayed);
			}

			// The server update and the refresh of the plays-left text and menu buttons happen
			// only when limitNoOfPlays is set.
			if(limitNoOfPlays){
				if(updateServer)
					PHPScript.StartCoroutine(PHPScript.updateInstallInfo());
				updatePlaysLeftText();
				setupMainMenuButtonsForFreeAndroidVersion();
			}
		}
	}

	public virtual void  rollBall (){
		playRollBallSound();
		// TotalBalls goes up before a ball is known to be available, so a swipe with no ball left
		// still counts.
		TotalBalls++;

		getDirectionForBall();
		ballTransform = getNextBall();

		if(!ballTransform){
			ballCtrUpdated = false;
			return;
		}

		ballTransform.position = ballStartPos;
		ballTransform.GetComponent<Renderer>().enabled = true;

		BallScript ballScript = ballTransform.GetComponent(typeof(BallScript)) as BallScript;
		ballScript.ballIsRolling = true;
		ballScript.shotStartTime = Time.realtimeSinceStartup;
		ballScript.totalPoints = 0;
		lastShotTime = Time.realtimeSinceStartup;
		ballTransform.GetComponent<Rigidbody>().velocity = Vector3.zero;

		Vector3 rollDirection = Vector3.zero;
		ballTransform.LookAt(ballEndPos);
		rollDirection = ballStartPos - ballEndPos;

		// the faster the swipe, the faster the ball rolls...
		float swipeSpeed = dragLength / (dragEndTime - dragStartTime);
		swipeSpeed -= 0.3f;
		if(!(swipeSpeed >= 0))
			swipeSpeed = 0;
		if(!(swipeSpeed <= 0.2f))
			swipeSpeed = 0.2f;
		swipeSpeed *= 10;

		float rollVelocity = rollMinVelocity + swipeSpeed;
		if(rollVelocity > rollMaxVelocity)
			rollVelocity = rollMaxVelocity;
		if(rollVelocity < rollMinVelocity)
			rollVelocity = rollMinVelocity;

		// Zeroing y keeps the roll on the floor plane. The direction points from end to start, so
		// it is negated to aim the ball at ballEndPos.
		rollDirection.y = 0;
		rollDirection = rollDirection.normalized * rollVelocity * -1;
		ballTransform.GetComponent<Rigidbody>().velocity = rollDirection;
		ballScript.spinBall(true);

		float shotTime = Time.realtimeSinceStartup;
		ballCtr += 1;
		ballScript.ballNumber = ballCtr;
		ballScript.ballScoredPoints = false;
		ballScript.shotStartTime = shotTime;
		threePointShootoutBallCtr += 1;

		float ballType = currentDefaultBallType;
		string[] prizeInfo = null;

		// In Three Point Shootout the fifth counted ball becomes the money ball, and
		// moneyBallNumber records its ballCtr.
		if(CurrentGameMode == GMThreePointShootout && threePointShootoutBallCtr == 5){
			moneyBallNumber = ballCtr;
			ballScript.setBallType(prizeMoneyBall, true);
			ballImageScriptObj.setBallType(prizeMoneyBall, true);
			prizeInfo = PrizeControlScript.getPrizeInfo(prizeMoneyBall);
			ballImageDesc.text = prizeInfo[prizeName];
		}
		else if(CurrentGameMode == GMInTheBonus && gameInBonus){
			// Bonus types 1 to 4 pick their own skin; any other bonusType keeps the default skin.
			if(bonusType == 1)
				ballType = currentBonus1BallSkin;
			else if(bonusType == 2)
				ballType = currentBonus2BallSkin;
			else if(bonusType == 3)
				ballType = currentBonus3BallSkin;
			else if(bonusType == 4)
				ballType = currentBonus4BallSkin;
			ballScript.setBallType(ballType, true);
			ballImageScriptObj.setBallType(ballType, true);
			prizeInfo = PrizeControlScript.getPrizeInfo((int)ballType);
			ballImageDesc.text = prizeInfo[prizeName];
		}
		else if(CurrentGameMode == GMOldSchool && oldSchoolGameMode == OSGameModeDoublePoints){
			ballScript.setBallType(currentBonus2BallSkin, true);
			ballImageScriptObj.setBallType(currentBonus2BallSkin, true);
			prizeInfo = PrizeControlScript.getPrizeInfo((int)currentBonus2BallSkin);
			ballImageDesc.text = prizeInfo[prizeName];
		}
		else{
			// In every other case the ball, its image and the description use the default ball
			// type.
			ballScript.setBallType(currentDefaultBallType, true);
			ballImageScriptObj.setBallType(currentDefaultBallType, true);
			prizeInfo = PrizeControlScript.getPrizeInfo((int)currentDefaultBallType);
			ballImageDesc.text = prizeInfo[prizeName];
		}

		// Cleared here as well as on the no-ball path, so both exits leave ballCtrUpdated false.
		ballCtrUpdated = false;
	}

	public virtual void  savePlayerPrefs (){
		// Writes prizes as "Prize0" through "Prize" + (totalPrizes - 1), then the options and the
		// per-mode statistics. Each key must match the name used when it is read back.
		for (var prizeCounter = 0; prizeCounter < totalPrizes; prizeCounter++){
			PlayerPrefs.SetString("Prize" + prizeCounter, Prizes[prizeCounter]);
		}

		// options...
		PlayerPrefs.SetFloat("SoundFXVolume", SoundFXVolume);
		PlayerPrefs.SetFloat("ScoreSubmitAuto", ScoreSubmitAuto);
		PlayerPrefs.SetFloat("ScoreSubmitAutoMessageShown", ScoreSubmitAutoMessageShown);
		PlayerPrefs.SetFloat("HappyHolidaysMessageShown", HappyHolidaysMessageShown);
		PlayerPrefs.SetFloat("KiipIsOn", KiipIsOn);
		PlayerPrefs.SetString("lastPlayerName", PlayerName);

		// In The Bonus statistics...
		PlayerPrefs.SetFloat("TotalGamesPlayedITB", TotalGamesPlayedITB);
		PlayerPrefs.SetFloat("TotalScoreForAllGamesITB", TotalScoreForAllGamesITB);
		PlayerPrefs.SetFloat("TotalOverallBallsITB", TotalOverallBallsITB);
		PlayerPrefs.SetFloat("TotalOverallBasketsMadeITB", TotalOverallBasketsMadeITB);
		PlayerPrefs.SetFloat("TotalMinutesPlayedITB", TotalMinutesPlayedITB);
		PlayerPrefs.SetFloat("HighestScoreITB", HighestScoreITB);
		PlayerPrefs.SetFloat("MostBallsInOneGameITB", MostBallsInOneGameITB);
		PlayerPrefs.SetFloat("LowestScoreITB", LowestScoreITB);
		PlayerPrefs.SetFloat("MostBasketsMadeITB", MostBasketsMadeITB);
		PlayerPrefs.SetFloat("MostBonusesITB", MostBonusesITB);
		PlayerPrefs.SetFloat("LongestTimePlayedITB", LongestTimePlayedITB);
		PlayerPrefs.SetFloat("ShortestTimePlayedITB", ShortestTimePlayedITB);
		PlayerPrefs.SetFloat("BestShootingPercentageITB", BestShootingPercentageITB);
		PlayerPrefs.SetFloat("WorstShootingPercentageITB", WorstShootingPercentageITB);

		// Old School statistics...
		PlayerPrefs.SetFloat("HighestScoreOS", HighestScoreOS);
		PlayerPrefs.SetFloat("MostBallsInOneGameOS", MostBallsInOneGameOS);
		PlayerPrefs.SetFloat("LowestScoreOS", LowestScoreOS);
		PlayerPrefs.SetFloat("MostBasketsMadeOS", MostBasketsMadeOS);
		PlayerPrefs.SetFloat("MostBonusesOS", MostBonusesOS);
		PlayerPrefs.SetFloat("LongestTimePlayedOS", LongestTimePlayedOS);
		PlayerPrefs.SetFloat("ShortestTimePlayedOS", ShortestTimePlayedOS);
		PlayerPrefs.SetFloat("BestShootingPercentageOS", BestShootingPercentageOS);
		PlayerPrefs.SetFloat("WorstShootingPercentageOS", WorstShootingPercentageOS);

		// Three Point Shootout statistics...
		PlayerPrefs.SetFloat("HighestScore3Pt", HighestScore3Pt);
		PlayerPrefs.SetFloat("MostBallsInOneGame3Pt", MostBallsInOneGame3Pt);
		PlayerPrefs.SetFloat("LowestScore3Pt", LowestScore3Pt);
		PlayerPrefs.SetFloat("MostBasketsMade3Pt", MostBasketsMade3Pt);
		PlayerPrefs.SetFloat("MostBonuses3Pt", MostBonuses3Pt);
		PlayerPrefs.SetFloat("LongestTimePlayed3Pt", LongestTimePlayed3Pt);
		PlayerPrefs.SetFloat("ShortestTimePlayed3Pt", ShortestTimePlayed3Pt);
		PlayerPrefs.SetFloat("BestShootingPercentage3Pt", BestShootingPercentage3Pt);
		PlayerPrefs.SetFloat("WorstShootingPercentage3Pt", WorstShootingPercentage3Pt);
	}

	/// <summary>
	/// The owned-prize record is "~"-separated with the count first. The record is rebuilt as
	/// count~custom type~extra info~in-use flag, taking the middle fields from the prize catalogue.
	/// </summary>
	public virtual bool  sellPrize ( int prizeNo ,   float sellingPrice  ){
		string[] prizeInfo = PrizeControlScript.getPrizeInfo(prizeNo);
		string[] ownedPrize = Prizes[prizeNo].Split("~"[0]);

		int prizeCount = UnityBuiltins.parseInt(ownedPrize[0]);
		prizeCount--;

		int prizeInUse = UnityBuiltins.parseInt(ownedPrize[currentPrizeInUse]);
		// A count of 2 becomes 1 and keeps its in-use flag, while a count of 1 becomes 0 and the
		// flag is forced to 0.
		if(prizeCount <= 0)
			prizeInUse = 0;

		string newPrizeString = prizeCount + "~" + prizeInfo[prizeCustomPrizeType] + "~" + prizeInfo[prizeAdditionalInfo] + "~" + prizeInUse;
		PlayerPrefs.SetString("Prize" + prizeNo, newPrizeString);
		Prizes[prizeNo] = newPrizeString;

		// The sum is taken as a float and truncated, so 100 tickets plus a price of 2.7 gives 102.
		TotalTicketsAllTime = (int)(TotalTicketsAllTime + sellingPrice);
		PlayerPrefs.SetInt("TotalTicketsAllTime", TotalTicketsAllTime);

		// Returns true in every case; there is no failure result.
		return true;
	}

	public virtual void  sendMessageToHoops ( string functionToCall ,   bool boolean1 ,   float float1 ,   string string1  ){
		// hoops are numbered 1 to 5...
		for (var hoopNo = 1; hoopNo < 6; hoopNo++){
			switch(functionToCall){
				case "hideSiren":
					hoopScriptArray[hoopNo].hideSiren();
					break;
				case "hideBasket":
					hoopScriptArray[hoopNo].hideBasket();
					break;
				case "setHoopIsNotLit":
					hoopScriptArray[hoopNo].setHoopIsNotLit();
					break;
				case "setBasketsMoving":
					hoopScriptArray[hoopNo].setBasketsMoving(boolean1);
					break;
				case "moveBasketForInBonus":
					hoopScriptArray[hoopNo].moveBasketForInBonus(boolean1, float1);
					break;
				case "setBasketsForOldSchool":
					// string1 is parsed as a float only for this command, while the other commands
					// use the arguments they need or none.
					hoopScriptArray[hoopNo].setBasketsForOldSchool(float1, UnityBuiltins.parseFloat(string1));
					break;
				case "setSirenImage":
					// The coroutine is started on the hoop's own script, so it belongs to that
					// hoop's GameObject rather than to this controller.
					hoopScriptArray[hoopNo].StartCoroutine(hoopScriptArray[hoopNo].setSirenImage(string1));
					break;
				case "darkenHoop":
					hoopScriptArray[hoopNo].darkenHoop();
					break;
				case "lightenHoop":
					hoopScriptArray[hoopNo].lightenHoop();
					break;
				case "disableBasket":
					hoopScriptArray[hoopNo].disableBasket();
					break;
				case "resetPointValue":
					hoopScriptArray[hoopNo].resetPointValue();
					break;
				case "resetBasket":
					hoopScriptArray[hoopNo].resetBasket();
					break;
				case "inBonus":
					hoopScriptArray[hoopNo].inBonus(boolean1);
					break;
				case "setupForInTheBonus":
					hoopScriptArray[hoopNo].setupForInTheBonus();
					break;
				case "setupForOldSchool":
					hoopScriptArray[hoopNo].setupForOldSchool();
					break;
				case "setupForThreePointShootout":
					hoopScriptArray[hoopNo].setupForThreePointShootout(float1);
					break;
				case "setupForRainbowBonus":
					hoopScriptArray[hoopNo].setupForRainbowBonus();
					break;
				case "setCurrentThreePointBasket":
					hoopScriptArray[hoopNo].setCurrentThreePointBasket(float1);
					break;
			}
		}
	}
}
