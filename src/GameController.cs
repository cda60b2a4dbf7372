/*
 * Drives the main game object of an arcade basketball game. The constructor fixes numeric codes
 * for modes, achievements, prizes and timings. Start reads saved preferences and sets up platform,
 * store, menu and audio state, and Update calls a handler chosen by CurrentGameMode on every
 * frame. Balls report baskets through addScore and the end of their flight through ballIsFinished;
 * both use a per-ball counted flag so ballsCompleted rises once per ball. addScore applies the
 * active mode's scoring rules, and in the bonus mode lighting all five hoops starts one of four
 * bonus rounds in turn.
 */
using UnityEngine;
using System;
using System.Collections;

using UnityScript.Lang;

public partial class GameController : UnityEngine.MonoBehaviour
{

	/// <summary>
	/// Sets the fixed codes the rest of the class compares against: achievement ids 1 to 31, game
	/// mode ids 1 to 17, prize ids 1 to 44, and subscript positions into prize records. It also
	/// sets round lengths in seconds and bonus point values. The game starts in GMMainMenu with
	/// gameOver true.
	/// </summary>
	public GameController ()
	{
		achievementBonusBaby = 1;
		achievementBullseye = 2;
		achievementBaller = 3;
		achievementRockinAndRollin = 4;
		achievementHighRoller = 5;
		achievementOldSchool = 6;
		achievementLightsOut = 7;
		achievementHotShot = 8;
		achievementShootingStar = 9;
		achievementAlleyAce = 10;
		achievementHoopsHero = 11;
		achievementSharpShooter = 12;
		achievementRollingThunder = 13;
		achievementOldSchoolLegend = 14;
		achievementArcadeAlleyHoopsMVP = 15;
		achievement3PtSpecialist = 16;
		achievementCleanSweep = 17;
		achievementYourTheBomb = 18;
		achievementRubySneakers = 19;
		achievementTriplePlay = 20;
		achievementBasketHunter = 21;
		achievementLittleSquirt = 22;
		achievementRampItUp = 23;
		achievementRainbowWarrior = 24;
		achievementTargetKing = 25;
		achievementMadCow = 26;
		achievementSixGun = 27;
		achievementBombardier = 28;
		achievementPotOfGold = 29;
		achievementBigSquirt = 30;
		achievementSocialButterfly = 31;
		// Equals the highest achievement id, so Start makes the achievements array one longer to
		// allow 1-based indexing.
		totalAchievements = 31;
		MessagePixelYStep = 25;
		// Round lengths in seconds for the three playable modes.
		totalGameTimeOldSchool = 45;
		totalGameTimeInTheBonus = 45;
		totalGameTimeThreePointShootout = 50;
		gameOver = true;
		PlayerName = "Player1";
		nextBallCtr = 1;
		// Seconds that addScore adds to timeLeft when the matching bonus round starts.
		bonusTimeBombsAway = 15;
		bonusTimeRainbow = 20;
		bonusTimeMovingTarget = 20;
		bonusTimeSpellShot = 15;
		allHoopBonus = 10;
		spellShotCompletedBonus = 50;
		rainbowCompletedBonus = 50;
		movingTargetBonus = 10;
		SoundFXVolume = 0.6f;
		DefaultVolume = 0.6f;
		distance = 0.002f;
		rollMinVelocity = 6.2f;
		rollMaxVelocity = 8.6f;
		minNextShotTime = 0.5f;
		speed = 0.2f;
		timeToWaitForShotToFinish = 3;
		BowlEmMachineCurrentGroupNo = -1;
		BowlEmMachineSkin1 = 1;
		BowlEmMachineSkin2 = 2;
		// addScore increments this before it chooses a round, so starting at 1 makes the first
		// bonus type 2. After that the value cycles 3, 4, 1, 2.
		bonusType = 1;
		curBasketPoints = 5;
		secondsPerBasket = 4;
		GMMainMenu = 1;
		GMGameSelection = 2;
		GMHighScores = 3;
		GMInTheBonus = 4;
		GMThreePointShootout = 5;
		GMGameOver = 6;
		GMCredits = 7;
		GMInstructions = 8;
		GMSettings = 9;
		GMGamePaused = 10;
		GMResetHighScores = 11;
		GMOldSchool = 12;
		GMOptions = 13;
		GMDisconnect = 14;
		GMChatMessage = 15;
		GMPrizes = 16;
		GMStore = 17;
		CurrentGameMode = 1;
		oldSchoolGameMode = 1;
		OSGameModeNormal = 1;
		OSGameModeDoublePoints = 2;
		currentHighScoreDisplay = GMInTheBonus;
		bonusTypeCtr = 2;
		timeToWaitForBallsToFinish = 5;
		autoSubmitHighScores = true;
		ScoreSubmitAuto = 1;
		maxXAlleyPosition = 320;
		gamePausedPos = new Vector2(290, 450);
		helpPos = new Vector2(30, 450);
		statusMatchmakingMatchmakerCancelled = 1;
		statusMatchmakingPlayerConnectionFailed = 2;
		statusMatchmakingPlayerDisconnected = 3;
		statusMatchmakingPlayerConnected = 4;
		statusMatchmakingMatchmakerFoundMatch = 5;
		statusMatchmakingFriendRequestControllerFinished = 6;
		statusVoiceChatPlayerBeganSpeaking = 1;
		statusVoiceChatPlayerStoppedSpeaking = 2;
		maxTimesPlayed = 10;
		theVoiceChannel = "1";
		ChatStatusCannotChat = 1;
		ChatStatusChatOff = 2;
		ChatStatusChatOn = 3;
		MultiPlayerTicketCount = 10;
		// Positions within a saved prize string split on '~', where position 0 holds the owned
		// count; buyPrize reads position 3 to carry the in-use value forward.
		currentPrizeCustomPrizeType = 1;
		currentPrizeAdditionalInfo = 2;
		currentPrizeInUse = 3;
		// Subscripts into the array returned by getPrizeInfo; buyPrize reads the custom type,
		// extra info and ticket price through them.
		prizeMaxSubscripts = 7;
		prizeDesc = 1;
		prizeCustomPrizeType = 2;
		prizeAdditionalInfo = 3;
		prizeTicketsToBuy = 4;
		prizeCanSell = 5;
		prizeCanBuy = 6;
		// The Prizes array is created with this length, so ids up to 44 index it directly.
		totalPrizes = 45;
		prizeBallNormal = 1;
		prizeChineseYoYo = 2;
		prizeRainbowBall = 3;
		prizeLCDNecklace = 4;
		prizeLCDRing = 5;
		prizeWhoopeeCushion = 6;
		prizeHandBuzzer = 7;
		prizeWoodYoYo = 8;
		prizeCowBall = 9;
		prizeMachineOnTheFarm = 10;
		prizeExtra10 = 11;
		prizeDisguise = 12;
		prizeVampireTeeth = 13;
		prizeBombBall = 14;
		prizeCutFinger = 15;
		prizeSpringEyes = 16;
		prizeMP3Player = 17;
		prizeJugglingBalls = 18;
		prizeSmileyBall = 19;
		prizeBlowout = 20;
		prizeSpiritBall = 21;
		prizeMachineGraveyard = 22;
		prizeMagicCards = 23;
		prizeClownNose = 24;
		prizeTieDyeBall = 25;
		prizePsychoSucker = 26;
		prizeSquirtGun = 27;
		prizeWaxLips = 28;
		prizeMachineMummysTomb = 29;
		prizeSandBall = 30;
		prizeCandyBracelet = 31;
		prizeHandClapper = 32;
		prizeMoneyBall = 33;
		prizeNoisemaker = 34;
		prizeToyTrumpet = 35;
		prizeBasketball = 36;
		prizePeaceYoYo = 37;
		prizeBlobLamp = 38;
		prizeConfettiBall = 39;
		prizeLEDTV = 40;
		prizeMachineDarkForest = 41;
		prizeBarkBall = 42;
		prizeMachineMerryChristmas = 43;
		prizeSnowBall = 44;
		totalInAppPrizes = 3;
		inAppPrizeAdventureThemePack = 1;
		inAppPrizeTicketPack = 2;
		inAppPurchaseTicketPack = "ArcadeAlleyHoopsTicketPack";
		inAppPurchaseTimePack = "ArcadeAlleyHoopsTimePack";
		inAppPurchaseAdventurePack = "ArcadeAlleyHoopsAdventurePack";
		topEmitterType = "tickets";
		hoursBeforeShowingFirstAutoMessage = 0.01f;
		KiipIsOn = 1;
	}

	public virtual void Start () 
	{
		// Random.Range with int arguments excludes the upper bound, so both picks fall between 1
		// and 5.
		curHoopNo = UnityEngine.Random.Range(1, 6);
		coinSound = (UnityEngine.Random.Range(1, 6));
		// Platform and edition flags are set here on each launch, replacing any earlier value, and
		// the branches below read them.
		PlayerChatStatus = ChatStatusCannotChat;
		isFreeVersion = true;
		limitNoOfPlays = true;
		isAndroidVersion = true;
		isForAmazon = false;
		gameCenterIsAvailable = false;
		KiipEnabled = true;
		messageContactingGameCenter.enabled = false;
		facebookIsAvailable = false;
		totalAchievements = 31;
		if (topEmitter != null)
		{
			fireTopEmitter(true, "tickets");
		}
		// The game service and social setup run only off Android and only with a network
		// connection; otherwise facebookIsAvailable stays false.
		if (isAndroidVersion == false && Application.internetReachability != NetworkReachability.NotReachable)
		{
			StartCoroutine(setupGameCenter());
			FacebookBinding.init("YOUR_FACEBOOK_APP_ID");
			facebookIsAvailable = true;
		}
		// Sized totalAchievements + 1 so ids 1 to 31 index it without shifting.
		achievements = new UnityScript.Lang.Array(totalAchievements + 1).ToBuiltin(typeof(int)) as int[];
		Prizes = new UnityScript.Lang.Array(totalPrizes).ToBuiltin(typeof(string)) as string[];
		// Must run before the checks below, which read the loaded ScoreSubmitAutoMessageShown and
		// TotalTicketsAllTime.
		loadPlayerPrefs();
		// Both values at zero marks a first launch, which grants 1000 starting tickets and saves
		// them at once.
		if (ScoreSubmitAutoMessageShown == 0 && TotalTicketsAllTime == 0)
		{
			TotalTicketsAllTime = 1000;
			PlayerPrefs.SetInt("TotalTicketsAllTime", TotalTicketsAllTime);
		}
		// Picks the store id. For the free edition it also picks the buy graphic and a BuyAction
		// string of four pipe-separated fields: the kind URL, the link, then two zeros.
		if (isFreeVersion == false)
		{
			if (isAndroidVersion == true)
			{
				AppStoreOrAndroidMarketID = "com.pritanix.arcadealleyhoops";			
			} 
			else 
			{
				AppStoreOrAndroidMarketID = "YOUR_APP_STORE_ID";
			}
		} 
		else 
		{
			freeVersionWord = " Free";
			if (isAndroidVersion == true)
			{
				AppStoreOrAndroidMarketID = "com.pritanix.arcadealleyhoopsfree";
				if (isForAmazon == true)
				{
					BuyGraphic = BuyGraphicAndroidAmazon;
					BuyAction = "URL" + "|" + "http://www.amazon.com/gp/mas/dl/android?p=com.pritanix.arcadealleyhoops" + "|" + "0" + "|" + "0";
				} 
				else 
				{
					BuyGraphic = BuyGraphicAndroid;
					BuyAction = "URL" + "|" + "http://market.android.com/details?id=com.pritanix.arcadealleyhoops" + "|" + "0" + "|" + "0";
				}				
			} 
			else 
			{
				AppStoreOrAndroidMarketID = "YOUR_FREE_APP_STORE_ID";
				BuyGraphic = BuyGraphiciOS;
				BuyAction = "URL" + "|" + "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=YOUR_APP_STORE_ID&mt=8" + "|" + "0" + "|" + "0";
				freeVersionSuffix = "F";
			}			
		}
		if (isAndroidVersion == true)
		{			
			// On Android the darkening overlay is drawn half transparent.
			float backgroundAlpha = 0.5f;			
			Color tempColor = machineDarkenBackground.renderer.material.color;
			tempColor.a = backgroundAlpha;
			machineDarkenBackground.renderer.material.color = tempColor;
			// Random.Range(1, 3) returns 1 or 2, so an unrated install gets the rating request on
			// about half of launches. On the other half the generic news texture shows with an
			// empty action.
			if (UnityEngine.Random.Range(1, 3) == 1 && GameHasBeenRated == 0 && isForAmazon == false)
			{
				MessageNewsTexture = MessageNewsTextureDefaultAndroid;
				MessageNewsAction = "URL" + "|" + "http://market.android.com/details?id=" + AppStoreOrAndroidMarketID + "|" + "0" + "|" + "0";
				GameRateRequest = true;
			} else {
				MessageNewsTexture = MessageNewsTextureMoreStuff;
				MessageNewsAction = "";
			}
		} 
		else 
		{
			if (UnityEngine.Random.Range(1, 3) == 1 && GameHasBeenRated == 0)
			{
				MessageNewsTexture = MessageNewsTextureDefaultiOS;
				MessageNewsAction = "URL" + "|" + "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=" + AppStoreOrAndroidMarketID + "&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8" + "|" + "0" + "|" + "0";
				GameRateRequest = true;
			} else {
				MessageNewsTexture = MessageNewsTextureMoreStuff;
				MessageNewsAction = "";
			}
		}
		// Locks the screen to portrait and turns off keyboard autorotation in every direction.
		Screen.orientation = ScreenOrientation.Portrait;
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		MainMenuBackground.enabled = true;

		setGameState();
		mainMenuMusicAudioSource = playAudioClip(mainMenuAudio, Vector3.zero, SoundFXVolume, true);
		scoreboardScript = ScoreboardMessaging.GetComponent("ScoreboardMessage") as ScoreboardMessage;
		iPhoneUniqueID = SystemInfo.deviceUniqueIdentifier;
		// Screen-space height of the direction marker, taken through the main camera.
		maxDirY = mainCamera.WorldToScreenPoint(maxDirectionMarker.position).y;
		setupGraphicsResolution();

		Color theColor = getRGBColor(233, 108, 112);
		scoreText.font.material.color = theColor;
		timeText.font.material.color = theColor;
		MainMenuTimesLeftText.enabled = false;
		MainMenuTimesLeftText2.enabled = false;
		// In the free edition the ball image moves to y 0.666 and its caption moves up 50 pixels
		// scaled by screenHeightMod. This happens on Android always and elsewhere only with a
		// network connection.
		if (isFreeVersion == true)
		{
			MainMenuFreeText.enabled = true;
			MainMenuCoinsOrBuyGame.texture = MainMenuBuyGameTexture;
			if (isAndroidVersion == false)
			{
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					float ballImageY = 0.666f;
					Vector3 tempXYZ = ballImage.position;
					tempXYZ.y = ballImageY;
					ballImage.position = tempXYZ;		
					float theNewYValue = ballImageDesc.pixelOffset.y + 50 * screenHeightMod;
					Vector2 tempXY = ballImageDesc.pixelOffset;
					tempXY.y = theNewYValue;
					ballImageDesc.pixelOffset = tempXY;				
				}
			}
			else 
			{
				float ballImageY = 0.666f;
				Vector3 tempXYZ = ballImage.position;
				tempXYZ.y = ballImageY;
				ballImage.position = tempXYZ;		
				float theNewYValue = ballImageDesc.pixelOffset.y + 50 * screenHeightMod;
				Vector2 tempXY = ballImageDesc.pixelOffset;
				tempXY.y = theNewYValue;
				ballImageDesc.pixelOffset = tempXY;				
				// The Android free edition shows the ad banner and watches for taps on it. With
				// play limits on, it also shows the plays left and fetches install info when
				// online.
				mobclixBanner.active = true;
				mobclixBackground.enabled = true;
				StartCoroutine(monitorForMobclixAdClick());
				if (limitNoOfPlays == true)
				{
					MainMenuTimesLeftText.enabled = true;
					if (mobclixIsVisible == true) MainMenuTimesLeftText2.enabled = true;
					if (Application.internetReachability != NetworkReachability.NotReachable) PHPScript.StartCoroutine(PHPScript.retrieveInstallInfo());
					updatePlaysLeftText();
				}
			}
		} 
		else 
		{
			MainMenuFreeText.enabled = false;
			MainMenuTimesLeftText.enabled = false;
			MainMenuTimesLeftText2.enabled = false;
			MainMenuCoinsOrBuyGame.texture = MainMenuCoinsTexture;
		}
		// Caps the balance at 99999, the largest five-digit value, and saves the capped amount.
		if(TotalTicketsAllTime > 99999)
		{
			TotalTicketsAllTime = 99999;
			PlayerPrefs.SetInt("TotalTicketsAllTime", TotalTicketsAllTime);
		}
		showMainMenu(true, true);
		// The selection buttons start with the bonus mode lit, matching holdGameModeForMainMenu.
		GameSelectionButtonOldSchool.texture = GameSelectionOSOff;
		GameSelectionButtonInTheBonus.texture = GameSelectionITBOn;
		GameSelectionButtonThreePointShootout.texture = GameSelection3PtOff;
		holdGameModeForMainMenu = GMInTheBonus;
		if (isFreeVersion == true && isAndroidVersion == true && limitNoOfPlays == true) setupMainMenuButtonsForFreeAndroidVersion();
		if (!isAndroidVersion) StartCoroutine(checkForAchievementAndScoreUpdatesToGameCenter());
		if (ScoreSubmitAutoMessageShown == 0) StartCoroutine(showAutoScoreSubmitMessage());
		AchievementControlScript.setupFrames();
		// The click sound source is made only once, on a new object at the origin; buttonClicked
		// plays it.
		if (buttonClickAudioSource == null)
		{
			GameObject oneShotAudio = new GameObject("One Shot Audio");
			
			oneShotAudio.transform.position = Vector3.zero;
			
			buttonClickAudioSource = (AudioSource) oneShotAudio.AddComponent(typeof(AudioSource));
			buttonClickAudioSource.clip = clickAudio;
			buttonClickAudioSource.loop = false;
			buttonClickAudioSource.volume = SoundFXVolume;
		}
		ballImageScriptObj.setBallType(currentDefaultBallType, true);
		currentMovingTargetEmitterType = -1;
		machineDarkenBackground.renderer.enabled = showDarkBackground;
		iWon = false;
		PHPScript.SetupDBInfo();
		sendMessageToHoops("hideBasket", false, 1, "");
		StartCoroutine(loadNews());
		// With this feature enabled, the email address is read and a coroutine starts watching for
		// reward moments.
		if (KiipEnabled == true)
		{
			currentEmailAddress = TalriVo.getEmailAddress();
			StartCoroutine(monitorForBrandedMoments());
		}
	}

	public virtual void OnApplicationQuit () 
	{
		// Only a multiplayer session needs cleanup. Peers are told this player dropped, then the
		// match is left, and chat is closed if it was open.
		if (isMultiPlayerGame)
		{
			GameCenterMultiplayerBinding.sendMessageToAllPeers("GameController", "multiPlayerGamePlayerDropped", gameCenterPlayerID, false);
			GameCenterMultiplayerBinding.disconnectFromMatch();
			if (canChat == true) StartCoroutine(enableChat(false));
		}
	}

	public virtual void Update ()
	{
		// While a menu button press is pending, no mode handler runs this frame.
		if (MenuButtonPressed == true) return;
		// Each mode has one handler. Some are started as coroutines, so a new instance starts on
		// each frame spent in that mode. GMGameSelection, GMCredits, GMSettings and
		// GMResetHighScores have no branch and do nothing here.
		if (CurrentGameMode == GMMainMenu) StartCoroutine(updateForMainMenu());
		else if (CurrentGameMode == GMHighScores) updateForHighScores();
		else if (CurrentGameMode == GMInTheBonus) updateForGame();
		else if (CurrentGameMode == GMOldSchool) updateForGame();
		else if (CurrentGameMode == GMThreePointShootout) updateForGame();
		else if (CurrentGameMode == GMGameOver) StartCoroutine(updateForGameOver());
		else if (CurrentGameMode == GMInstructions) updateForInstructions();
		else if (CurrentGameMode == GMGamePaused) updateForGamePaused();
		else if (CurrentGameMode == GMDisconnect) StartCoroutine(updateForDisconnect());
		else if (CurrentGameMode == GMOptions) StartCoroutine(updateForOptions());
		else if (CurrentGameMode == GMChatMessage) StartCoroutine(updateForChatMessage());
		else if (CurrentGameMode == GMPrizes) updateForPrizes();
		else if (CurrentGameMode == GMStore) updateForStore();
	}
	
	/// <summary>
	/// Coroutine called when a ball passes through a hoop. scoreTrans is a child of the hoop whose
	/// HoopScript shows the effects, and curScoreAmt is the hoop's value. Each mode test also
	/// accepts holdGameModeForPause, so a basket that lands while paused still scores under the
	/// mode that was running.
	/// </summary>
	public virtual IEnumerator addScore (Transform scoreTrans, float curScoreAmt, Transform ballThatScored) 
	{
		// When scoring is blocked nothing changes, not even the ball's flags.
		if (cannotScoreBasket) yield break;
		BallScript curBallScript = ballThatScored.GetComponent("BallScript") as BallScript;
		curBallScript.ballScoredPoints = true;
		curBallScript.totalPoints = (int)(curBallScript.totalPoints + curScoreAmt);
		// ballHasBeenCounted lets a ball count toward ballsCompleted and TotalBasketsMade only
		// once, even if it scores twice; ballIsFinished clears the flag.
		if (curBallScript.ballHasBeenCounted == false)
		{
			ballsCompleted += 1;
			TotalBasketsMade++;
			curBallScript.ballHasBeenCounted = true;
			if (curBallScript.ballType == prizeBombBall) curBallScript.trailObject.enabled = false;			
			// Every ball type other than the normal ball is set to height 0.39.
			if (curBallScript.ballType != prizeBallNormal)
			{
				float newYValue = 0.39f;
				Vector3 tempXYZ = curBallScript.ballTransform.position;
				tempXYZ.y = newYValue;
				curBallScript.ballTransform.position = tempXYZ;				
			}
		}
		HoopScript hoopsScript = (scoreTrans.parent.GetComponent("HoopScript") as HoopScript);
		if (CurrentGameMode == GMThreePointShootout || holdGameModeForPause == GMThreePointShootout)
		{
			// Each basket is worth 1 whatever the hoop's value, and the money ball adds 1 more for
			// 2 in all. The adjusted amount is what the achievement check at the end receives.
			curScoreAmt = 1;
			TotalScore += 1;
			if (curBallScript.ballNumber == moneyBallNumber)
			{
				curScoreAmt += 1;
				TotalScore += 1;
				hoopsScript.StartCoroutine(hoopsScript.showBallEffect(prizeMoneyBall));
				playAudioClip(cashRegisterAudio, Vector3.zero, SoundFXVolume, false);
				playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
			} else {
				hoopsScript.StartCoroutine(hoopsScript.flashSiren());
				playMadeBasketSound((int)curBallScript.ballType);	
				hoopsScript.StartCoroutine(hoopsScript.showBallEffect(curBallScript.ballType));
			}
			updateScore();
			updateThreePointShootoutBaskets(curBallScript);
		}
		if (CurrentGameMode == GMInTheBonus || holdGameModeForPause == GMInTheBonus) 
		{
			TotalScore += curScoreAmt;
			updateScore();
			hoopsScript.StartCoroutine(hoopsScript.showBallEffect(curBallScript.ballType));
			hoopsScript.StartCoroutine(hoopsScript.setSirenImage("lit"));
			if  (!gameInBonus)
			{
				BonusCtr = 0;
				// Hoops are indexed 1 to 5 in hoopScriptArray. All five lit starts a bonus; fewer
				// makes an ordinary basket.
				for(int i = 1; i < 6; i++)
				{
					if (hoopScriptArray[i].hoopIsLitUp) BonusCtr += 1;
				}
				if (BonusCtr == 5) 
				{
					// bonusTotalPoints keeps the score at the moment the bonus starts.
					bonusTotalPoints = TotalScore;
					gameOverAudioHasBeenPlayed = false;
					gameInBonus = true;
					TotalBonuses++;
					updateScore();
					// Advances to the next of the four bonus rounds, wrapping from 4 back to 1.
					bonusType += 1;
					if (bonusType > 4) bonusType = 1;
					if (bonusType == 1)
					{
						hoopsScript.StartCoroutine(hoopsScript.flashBasketNumber("normal"));
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						StartCoroutine(setupHoopsForDoubleBonus());
						// Each yield lets frames and other coroutines run, so game state can
						// change before the steps that follow it.
						yield return new WaitForSeconds(0.1f);
						StartCoroutine(flashLights(false));
						ballImageScriptObj.setBallType(currentBonus1BallSkin, true);
						StartCoroutine(flashDoubleBonusMessage());
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						isPlayingBonusAudio = true;
						// The round's seconds are added to the remaining time, and bonusStartTime
						// records the new total. For example, 12 seconds left plus 15 gives 27.
						timeLeft += bonusTimeBombsAway;
						bonusStartTime = timeLeft;
						bonusTime = bonusTimeBombsAway;
						updateTime(false);
						yield return new WaitForSeconds(0.1f);
						playBonusSound(bonusMusic1 , Vector3.zero, SoundFXVolume, true);
					}
					else if (bonusType == 2)
					{
						spellShotHoopCtr = 0;
						bonusCompleted = false;
						ballImageScriptObj.setBallType(currentBonus2BallSkin, true);
						setupSpellShotWord();
						setupHoopsForSpellShot();
						StartCoroutine(flashSpellShotBonusMessage());
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						playBonusSound(bonusMusic2 , Vector3.zero, SoundFXVolume, true);
						isPlayingBonusAudio = true;
						timeLeft += bonusTimeSpellShot;
						bonusStartTime = timeLeft;
						bonusTime = bonusTimeSpellShot;
						updateTime(false);
					}
					else if (bonusType == 3)
					{
						hoopsScript.StartCoroutine(hoopsScript.flashBasketNumber("normal"));
						bonusCompleted = false;
						ballImageScriptObj.setBallType(currentBonus3BallSkin, true);
						isPlayingBonusAudio = true;
						timeLeft += bonusTimeMovingTarget;
						bonusStartTime = timeLeft;
						bonusTime = bonusTimeMovingTarget;
						updateTime(false);
						curBasketPoints = 5;
						secondsPerBasket = 4;
						StartCoroutine(startMovingTargetBonus());
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						playBonusSound(bonusMusic3 , Vector3.zero, SoundFXVolume, true);
					}
					else if (bonusType == 4)
					{
						hoopsScript.StartCoroutine(hoopsScript.flashBasketNumber("normal"));
						rainbowHoopCtr = 0;
						bonusCompleted = false;
						machineDarkenBackground.renderer.enabled = !showDarkBackground;
						ballImageScriptObj.setBallType(currentBonus4BallSkin, true);
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						sendMessageToHoops("setupForRainbowBonus", false, 0, "");
						// All hoops go dark with their markers hidden, and baskets 2 to 5 move out
						// of sight. After half a second the hoops light again, with the markers
						// still hidden.
						for (int i = 1; i < 6; i++)
						{
							hoopScriptArray[i].darkenHoop();
							hoopScriptArray[i].pointsMarker.renderer.enabled = false;
						}
						for (int i2 = 2; i2 < 6; i2++)
						{
							hoopScriptArray[i2].moveBasketOutOfSight(true, false, 0.1f);
						}
						yield return new WaitForSeconds(0.5f);
						sendMessageToHoops("lightenHoop", false, 0, "");
						for (int i = 1; i < 6; i++)
						{
							hoopScriptArray[i].pointsMarker.renderer.enabled = false;
						}
						StartCoroutine(flashRainbowBonusMessage());
						playMadeBasketSound((int)curBallScript.ballType);
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						playBonusSound(bonusMusic4 , Vector3.zero, SoundFXVolume, true);
						isPlayingBonusAudio = true;
						timeLeft += bonusTimeRainbow;
						bonusStartTime = timeLeft;
						bonusTime = bonusTimeRainbow;
						updateTime(false);
					}
				} else {
					hoopsScript.StartCoroutine(hoopsScript.flashBasketNumber("normal"));
					playMadeBasketSound((int)curBallScript.ballType);										
				}
			} else if (gameInBonus) {
				// During a bonus, each round type sends the basket to its own handler.
				if (bonusType == 1)
				{
					hoopsScript.StartCoroutine(hoopsScript.flashBasketNumber("normal"));
					hoopsScript.StartCoroutine(hoopsScript.flashSirenBombsAway());
					playAudioClip(doubleBonusBasketMadeSound, Vector3.zero, SoundFXVolume, false);
					StartCoroutine(checkForAchievementBombsAway());
				}
				else if (bonusType == 2)
				{
					playMadeBasketSound((int)curBallScript.ballType);
					hoopsScript.showSpellShotEffect(curBallScript.ballType);
					madeBasketForSpellShot(scoreTrans, hoopsScript);
				}
				else if (bonusType == 3)
				{
					// A basket in the moving target round resets the per-basket timer. After 0.2
					// seconds the next target is set only if the bonus has not ended in the
					// meantime.
					secondsPerBasketCounter = 0;
					hoopsScript.StartCoroutine(hoopsScript.flashBasketNumber("normal"));
					madeBasketForMovingTarget(hoopsScript);
					StartCoroutine(checkForAchievementSpirit());
					yield return new WaitForSeconds(0.2f);
					if (gameInBonus) StartCoroutine(setNextBasketForMovingTarget(false));
				}
				else if (bonusType == 4)
				{
					hoopsScript.StartCoroutine(hoopsScript.flashBasketNumber("normal"));
					madeBasketForRainbow(scoreTrans, hoopsScript);
				}
			}
		} 
		if (CurrentGameMode == GMOldSchool || holdGameModeForPause == GMOldSchool)
		{
			// Old school adds the hoop's value unchanged.
			TotalScore += curScoreAmt;
			hoopsScript.StartCoroutine(hoopsScript.flashBasketNumber("normal"));
			updateScore();
			hoopsScript.StartCoroutine(hoopsScript.showBallEffect(curBallScript.ballType));
			playMadeBasketSound((int)curBallScript.ballType);
		}	
		// Receives curScoreAmt after any change made by the three point rules.
		StartCoroutine(checkForAchievement(curScoreAmt, curBallScript, true));
	}

	/// <summary>
	/// Called when a ball's flight ends, scored or not. It settles the counters and returns the
	/// ball to the spawn point marked available, so it can be thrown again.
	/// </summary>
	public virtual void ballIsFinished (BallScript curBallScript)
	{
		// A miss counts the ball once if addScore has not, updates the three point tally and
		// resets the scoring streak to 0. A ball that scored adds one to scoredBallCtr.
		if (curBallScript.ballScoredPoints == false)
		{
			if (!curBallScript.ballHasBeenCounted)
			{
				ballsCompleted += 1;
				curBallScript.ballHasBeenCounted = true;
			}
			if (CurrentGameMode == GMThreePointShootout || holdGameModeForPause == GMThreePointShootout) updateThreePointShootoutBaskets(curBallScript);
			scoredBallCtr = 0;
		} else scoredBallCtr++;
		// The money ball bonus lasts one throw: once that ball finishes, moneyBallNumber goes back
		// to 0.
		if (moneyBallNumber != 0 && curBallScript.ballNumber == moneyBallNumber) moneyBallNumber = 0;
		Transform myTransform = curBallScript.transform;
		// Clears every per-throw flag, ballHasBeenCounted included, so the next throw starts
		// fresh.
		myTransform.position = ballCloneSpawnPos.position;
		curBallScript.trailObject.enabled = false;
		curBallScript.ballInBonus = false;
		curBallScript.ballHasBeenCounted = false;
		curBallScript.ballScoredPoints = false;
		curBallScript.ballIsRolling = false;
		curBallScript.ballIsAvailable = true;
	}
	
	/// <summary>
	/// Plays the click sound and, when asked, zeroes the button's blue channel for 0.35 seconds
	/// before restoring it. Clicks within 0.1 seconds of the last accepted one do nothing.
	/// </summary>
	public virtual IEnumerator buttonClicked (bool changeColor, GUITexture textureToChange) 
	{
		if (lastClickTime + 0.1f <= Time.realtimeSinceStartup)
		{
			buttonClickAudioSource.Play();
			if (changeColor == true)
			{
				// The original blue value is kept in a shared field, and the restore below reads
				// it back.
				holdButtonColor = textureToChange.color.b;
				float newHueValue = 0;
				Color tempRGB = textureToChange.color;
				tempRGB.b = newHueValue;
				textureToChange.color = tempRGB;
				// Taps during the tint are ignored too, so none of them saves the zeroed value.
				lastClickTime = Time.realtimeSinceStartup + 0.35f;
				yield return new WaitForSeconds(0.35f);				
				float originalHueValue = holdButtonColor;
				Color tempRGB2 = textureToChange.color;
				tempRGB2.b = originalHueValue;
				textureToChange.color = tempRGB2;
			}
			// Set after the tint, so the 0.1-second window counts from the end of it.
			lastClickTime = Time.realtimeSinceStartup;
		}
	}
	
	/// <summary>
	/// Adds one owned copy of a prize and charges its ticket price. The saved record reads
	/// count~type~info~inUse; for example '2~1~x~0' becomes '3~', then the type and info from
	/// getPrizeInfo, then '~0'. The new record goes to both PlayerPrefs and the Prizes array, and
	/// the method returns true.
	/// </summary>
	public virtual bool buyPrize (int prizeNo) 
	{
		string[] prizeInfo = null; 
		string[] currentPrizeValue = null;
		string prizeValueString = null;
		int curNumber = 0;
		bool thePrizeWasBought = false;
		prizeInfo = PrizeControlScript.getPrizeInfo(prizeNo);
		currentPrizeValue = Prizes[prizeNo].Split(new char[]{"~"[0]});
		curNumber = int.Parse(currentPrizeValue[0]);
		curNumber++;
		prizeValueString = curNumber.ToString() + "~" + prizeInfo[prizeCustomPrizeType] + "~" + prizeInfo[prizeAdditionalInfo] + "~" + currentPrizeValue[currentPrizeInUse];
		PlayerPrefs.SetString("Prize" + prizeNo, prizeValueString);
		Prizes[prizeNo] = prizeValueString;
		// The price is read from the prize info at prizeTicketsToBuy, subtracted from the balance,
		// and saved.
		TotalTicketsAllTime -= int.Parse(prizeInfo[prizeTicketsToBuy]);
		PlayerPrefs.SetInt("TotalTicketsAllTime", TotalTicketsAllTime);	
		thePrizeWasBought = true;
		string updatedTicketAmt = TotalTicketsAllTime.ToString();
		// Amounts with 2, 4 or 6 digits get two leading spaces, so 1500 becomes '  1500'; other
		// lengths stay as they are.
		if (updatedTicketAmt.Length == 2 || updatedTicketAmt.Length == 4 || updatedTicketAmt.Length == 6) updatedTicketAmt = "  " + updatedTicketAmt;
		MainMenuTotalTicketsAllTime.text = updatedTicketAmt;		
		return thePrizeWasBought;
	}
	
}
