/*
 * Coroutines on the game controller that run the per-second game clock, move between the menu,
 * play, pause and game-over screens, and keep local achievements in step with Game Center.
 * runGameTimer lowers timeLeft once a second, drives the Old School double-points windows, and
 * calls gameIsOver once time and balls are both done. startGameOfType, playAgain and
 * quitToMainMenu each wait a fixed delay for slide or progress-wheel animations before swapping
 * visible objects and starting a game or showing the menu. Earned achievements live both in the
 * achievements array and in PlayerPrefs under "achievement" plus the achievement number, and both
 * award paths update the two together.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class GameController : MonoBehaviour {

	/// <summary>
	/// Awards at most one points achievement per call, from the score minus bonus points. Because
	/// of the else-if, a score of 65 with Basket Hunter not yet earned grants only Basket Hunter,
	/// and Target King can come only on a later call.
	/// </summary>
	public IEnumerator checkPointsAchievements () {
		int waitCtr = 0;
		int pointsWithoutBonus = (int)(TotalScore - bonusTotalPoints);
		
		if (pointsWithoutBonus >= 40 && achievements[achievementBasketHunter] == 0) {
			PlayerPrefs.SetInt("achievement" + achievementBasketHunter, 1);
			currentAchievement = achievementBasketHunter;
			achievements[achievementBasketHunter] = 1;
			waitCtr = 0;
			// Polls up to 21 times at half-second steps, about 10.5 seconds, for an achievement
			// already on screen to finish, then shows this one anyway.
			while (AchievementControlScript.showingAchievement && waitCtr < 21) {
				yield return new WaitForSeconds(0.5f);
				waitCtr++;
			}
			AchievementControlScript.StartCoroutine(AchievementControlScript.showAchievement(achievementBasketHunter));
		}
		else if (pointsWithoutBonus >= 60 && achievements[achievementTargetKing] == 0) {
			PlayerPrefs.SetInt("achievement" + achievementTargetKing, 1);
			currentAchievement = achievementTargetKing;
			achievements[achievementTargetKing] = 1;
			waitCtr = 0;
			while (AchievementControlScript.showingAchievement && waitCtr < 21) {
				yield return new WaitForSeconds(0.5f);
				waitCtr++;
			}
			AchievementControlScript.StartCoroutine(AchievementControlScript.showAchievement(achievementTargetKing));
		}
	}
	
	/// <summary>
	/// Reports the local high score, then merges achievements both ways: ones Game Center has but
	/// the device lacks are stored locally, and ones held locally but missing from Game Center are
	/// reported at 100 percent.
	/// </summary>
	public IEnumerator checkForAchievementAndScoreUpdatesToGameCenter () {
		int waitCtr = 0;
		string[] achievementInfo;
		bool achievementFound;
		bool newAchievementsFound = false;
		int achievementNo;
		int reloadedCount = 0;
		string[] earnedAchievements = null;
		
		// The fixed five-second delay happens before the availability check, so even without Game
		// Center this coroutine lives that long.
		yield return new WaitForSeconds(5);
		
		if (!gameCenterIsAvailable)
			yield break;
		
		int highScore = HighScoresScript.RetrieveHighestLocalHighScore(GMInTheBonus.ToString(), "Local", 3);
		GameCenterBinding.reportScore(highScore, "ITBHS" + freeVersionSuffix);
		GameCenterBinding.getAchievements();
		
		// Polls once a second for up to 30 seconds. If the status is anything but 1 afterwards,
		// including still 0 on timeout, the else branch re-reports every locally earned
		// achievement.
		while (GameCenterEventListener.achievementListLoadStatus == 0 && waitCtr < 30) {
			yield return new WaitForSeconds(1);
			waitCtr++;
		}
		
		if (GameCenterEventListener.achievementListLoadStatus == 1) {
			// The loaded list is a single string of identifiers separated by '~'.
			earnedAchievements = GameCenterEventListener.achievementList.Split('~');
			
			for (int earnedNo = 0; earnedNo < earnedAchievements.Length; earnedNo++) {
				achievementFound = false;
				achievementNo = 1;
				// Achievement numbers run from 1 to totalAchievements. Field 3 of the info plus
				// freeVersionSuffix is the Game Center identifier compared against.
				while (achievementNo <= totalAchievements) {
					achievementInfo = AchievementControlScript.getAchievementInfo(achievementNo);
					if (achievementInfo[3] + freeVersionSuffix == earnedAchievements[earnedNo]) {
						achievementFound = true;
						break;
					}
					achievementNo++;
				}
				// When no match is found, achievementNo ends at totalAchievements + 1, so the
				// achievementFound test must come first to keep that index from being read.
				if (achievementFound && achievements[achievementNo] == 0) {
					PlayerPrefs.SetInt("achievement" + achievementNo, 1);
					achievements[achievementNo] = 1;
					newAchievementsFound = true;
					reloadedCount++;
				}
			}
			
			if (newAchievementsFound) {
				waitCtr = 0;
				// Waits up to 30 seconds for any automatic message to clear before announcing how
				// many achievements were restored.
				while (showingAutoMessage && waitCtr < 30) {
					yield return new WaitForSeconds(1);
					waitCtr++;
				}
				AchievementControlScript.StartCoroutine(AchievementControlScript.showAchievementsReloaded(reloadedCount.ToString()));
			}
			
			for (achievementNo = 1; achievementNo <= totalAchievements; achievementNo++) {
				if (achievements[achievementNo] != 0) {
					achievementInfo = AchievementControlScript.getAchievementInfo(achievementNo);
					achievementFound = false;
					for (int earnedNo = 0; earnedNo < earnedAchievements.Length; earnedNo++) {
						if (achievementInfo[3] + freeVersionSuffix == earnedAchievements[earnedNo]) {
							achievementFound = true;
							break;
						}
					}
					if (!achievementFound)
						GameCenterBinding.reportAchievement(achievementInfo[3] + freeVersionSuffix, 100);
				}
			}
		}
		else {
			for (achievementNo = 1; achievementNo <= totalAchievements; achievementNo++) {
				if (achievements[achievementNo] != 0) {
					achievementInfo = AchievementControlScript.getAchievementInfo(achievementNo);
					GameCenterBinding.reportAchievement(achievementInfo[3] + freeVersionSuffix, 100);
				}
			}
		}
	}
	
	public IEnumerator runGameTimer () {
		timeHasExpired = false;
		
		yield return new WaitForSeconds(1);
		
		// Keeps ticking while time remains or balls are still in play, unless timeHasExpired ends
		// it early. timeLeft can go below zero while balls finish.
		while ((timeLeft > 0 || ballCtr != ballsCompleted) && !timeHasExpired) {
			if (cancelTimer)
				yield break;
			
			// Outside a bonus, once time drops below 1, the grace period's real start time is
			// recorded once (0 means not yet started). After timeToWaitForBallsToFinish more
			// seconds the game ends even if balls are still out.
			if (timeLeft < 1 && !gameInBonus) {
				if (timeStartWaitForBallsToFinish == 0)
					timeStartWaitForBallsToFinish = Time.realtimeSinceStartup;
				if (timeStartWaitForBallsToFinish + timeToWaitForBallsToFinish < Time.realtimeSinceStartup)
					timeHasExpired = true;
			}
			
			// While paused, the loop still waits a second per pass but leaves timeLeft unchanged.
			if (!gameIsPaused) {
				timeLeft = timeLeft - 1;
				updateTime(true);
				
				if (!gameOverAudioHasBeenPlayed && timeLeft <= 0) {
					gameOverAudioHasBeenPlayed = true;
					playAudioClip(gameOverAudio, Vector3.zero, SoundFXVolume, false);
				}
				
				// The bonus ends when timeLeft equals bonusStartTime minus bonusTime. For example,
				// a bonus begun at 50 with bonusTime 10 ends on the tick that reaches 40. Equality
				// works because each unpaused tick subtracts exactly 1.
				if (gameInBonus && bonusStartTime - bonusTime == timeLeft)
					StartCoroutine(gameNoLongerInBonus());
				
				if (CurrentGameMode == GMOldSchool) {
					if (oldSchoolGameMode != OSGameModeDoublePoints) {
						// Double points start on entering 40 to 25 or 15 to 2. Setting
						// oldSchoolGameMode afterwards keeps each window from firing again.
						if ((timeLeft <= 40 && timeLeft > 24) || (timeLeft <= 15 && timeLeft > 1)) {
							playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
							machineDarkenBackground.renderer.enabled = !showDarkBackground;
							StartCoroutine(flashMessage("DOUBLE POINTS!", 9, Color.green));
							
							for (int hoopNo = 1; hoopNo < 6; hoopNo++) {
								hoopScriptArray[hoopNo].darkenHoop();
								hoopScriptArray[hoopNo].hideSiren();
								hoopScriptArray[hoopNo].pointsMarker.renderer.material.color = hoopScriptArray[hoopNo].darkNumberColor;
							}
							
							// These waits total 1.8 seconds plus the loop's own second, so this
							// tick takes about 2.8 seconds without any extra time being
							// subtracted.
							yield return new WaitForSeconds(0.3f);
							
							playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
							
							for (int hoopNo = 1; hoopNo < 6; hoopNo++) {
								hoopScriptArray[hoopNo].inBonus(true);
								hoopScriptArray[hoopNo].lightenHoop();
								hoopScriptArray[hoopNo].hideSiren();
								hoopScriptArray[hoopNo].pointsMarker.renderer.material.color = hoopScriptArray[hoopNo].normalNoColor;
								playAudioClip(doubleBonusBasketMadeSound, Vector3.zero, SoundFXVolume, false);
								yield return new WaitForSeconds(0.2f);
							}
							
							machineDarkenBackground.renderer.enabled = showDarkBackground;
							oldSchoolGameMode = OSGameModeDoublePoints;
							
							yield return new WaitForSeconds(0.5f);
							
							sendMessageToHoops("setBasketsForOldSchool", false, OSGameModeDoublePoints, ".004");
							// The later window gets its own music track.
							if (timeLeft <= 15)
								playBonusSound(bonusMusic3, Vector3.zero, SoundFXVolume, true);
							else
								playBonusSound(bonusMusic1, Vector3.zero, SoundFXVolume, true);
						}
					}
					else {
						// Double points end in the 25 to 16 gap or when time falls below 1. The
						// boo and the bonus1 cue play only in the gap, not at the end of the game.
						if (oldSchoolGameMode != OSGameModeNormal && ((timeLeft <= 25 && timeLeft > 15) || timeLeft < 1)) {
							StartCoroutine(flashOldSchoolMessage(true));
							if (timeLeft > 15)
								playAudioClip(crowdBoo, Vector3.zero, SoundFXVolume, false);
							sendMessageToHoops("setBasketsForOldSchool", false, OSGameModeNormal, ".004");
							bonusSoundAudioSource.Pause();
							isPlayingBonusAudio = false;
							oldSchoolGameMode = OSGameModeNormal;
							if (timeLeft > 15)
								playAudioClip(bonus1Audio, Vector3.zero, SoundFXVolume, false);
						}
					}
					
					if (timeLeft == 45)
						playAudioClip(bonus1Audio, Vector3.zero, SoundFXVolume, false);
					if (timeLeft == 20)
						playAudioClip(bonus2Audio, Vector3.zero, SoundFXVolume, false);
				}
			}
			
			yield return new WaitForSeconds(1);
		}
		
		// Clamped because the loop can exit with timeLeft negative after waiting for balls.
		timeLeft = 0;
		if (CurrentGameMode == GMOldSchool)
			sendMessageToHoops("setBasketsMoving", false, 0, string.Empty);
		updateTime(false);
		StartCoroutine(gameIsOver(false, true));
	}
	
	/// <summary>
	/// In the free version, each start without the message raises a persisted counter. On the
	/// fourth such start the counter resets, the message is shown, and no game starts from this
	/// call.
	/// </summary>
	public IEnumerator startGameOfType (float theGameType, bool freeVersionMessageShown) {
		if (showingNews)
			StartCoroutine(closeNews());
		if (showingCredits)
			StartCoroutine(closeCredits());
		
		if (isFreeVersion && !freeVersionMessageShown) {
			displayAdCtr = displayAdCtr + 1;
			PlayerPrefs.SetInt("displayAdCtr", displayAdCtr);
			if (displayAdCtr > 3) {
				displayAdCtr = 0;
				PlayerPrefs.SetInt("displayAdCtr", displayAdCtr);
				StartCoroutine(showFreeVersionMessage());
				yield break;
			}
		}
		
		CurrentGameMode = theGameType;
		gameSelectionDisplayStatus = 0;
		setBackgroundAlpha(DarkBackground, 0.5f);
		DarkBackground.enabled = true;
		StartCoroutine(showProgressWheel(true, 1.2f, 1));
		
		// Slightly longer than the progress wheel's 1.2 so the menu is hidden behind it.
		yield return new WaitForSeconds(1.3f);
		
		showMainMenu(false, false);
		machines.SetActiveRecursively(true);
		BowlEmMachineCurrentGroupNo = -1;
		hoops.SetActiveRecursively(true);
		StartCoroutine(startNewGame(false));
		MenuButtonPressed = false;
	}
	
	/// <summary>
	/// Moves the dark background back to depth 2, slides the message away, and only after the slide
	/// sets the mode to paused.
	/// </summary>
	public IEnumerator closePauseMessage () {
		Vector3 backgroundPosition = DarkBackground.transform.position;
		backgroundPosition.z = 2;
		DarkBackground.transform.position = backgroundPosition;
		StartCoroutine(slideMessageGroup("back", false));
		
		yield return new WaitForSeconds(0.5f);
		
		CurrentGameMode = GMGamePaused;
		enableMessageGroupFields(false, false, false);
		MenuButtonPressed = false;
	}
	
	/// <summary>
	/// Restarts using HoldCurrentGameMode, which must already hold the mode of the game that just
	/// ended.
	/// </summary>
	public IEnumerator playAgain () {
		canShowMultiPlayerWinnerMessage = false;
		StartCoroutine(slideGameOverGroup("back"));
		enableFields(GamePausedGroup, false);
		GamePauseButton.enabled = false;
		setBackgroundAlpha(DarkBackground, 0.5f);
		StartCoroutine(showProgressWheel(false, 1.2f, 1));
		
		yield return new WaitForSeconds(1);
		
		GameOverWaitingForMultiPlayerStart.enabled = false;
		GameOverWaitingForMultiPlayerStart.text = string.Empty;
		GameOverMultiPlayerText.text = "Game in Progress...";
		GameOverMultiPlayerText.enabled = false;
		stopProgressWheel(true);
		CurrentGameMode = HoldCurrentGameMode;
		DarkBackground.enabled = false;
		GamePauseButton.enabled = true;
		StartCoroutine(startNewGame(false));
		enableGameOverGroup(false);
		if (isMultiPlayerGame)
			enableMultiPlayerFields(false);
		MenuButtonPressed = false;
	}
	
	public IEnumerator quitToMainMenu (bool cameFromDisconnect) {
		// In a multiplayer game, a first call only asks for confirmation. It switches to
		// GMDisconnect and saves the previous mode in holdGameModeForDisconnect, and the real exit
		// needs a later call with cameFromDisconnect true.
		if (!cameFromDisconnect && isMultiPlayerGame) {
			StartCoroutine(slideGameOverGroup("back"));
			
			yield return new WaitForSeconds(0.3f);
			
			enableGameOverGroup(false);
			enableMultiPlayerFields(false);
			enableMessageGroupFields(true, true, false);
			setupMessageGroup("This will disconnect you", "from the current multi-", "player game. Do you", "wish to continue?", string.Empty, string.Empty, "Disconnect?", string.Empty, null);
			StartCoroutine(slideMessageGroup("forward", false));
			holdGameModeForDisconnect = CurrentGameMode;
			CurrentGameMode = GMDisconnect;
			
			yield return new WaitForSeconds(0.5f);
			
			MenuButtonPressed = false;
			yield break;
		}
		
		ballImage.renderer.enabled = false;
		ballImageDesc.enabled = false;
		canShowMultiPlayerWinnerMessage = false;
		setBackgroundAlpha(DarkBackground, 0.5f);
		StartCoroutine(slideGameOverGroup("back"));
		enableFields(GamePausedGroup, false);
		GamePauseButton.enabled = false;
		
		yield return new WaitForSeconds(0.5f);
		
		enableMultiPlayerFields(false);
		GameOverWaitingForMultiPlayerStart.enabled = false;
		GameOverMultiPlayerText.enabled = false;
		enableFields(ChatGroup, false);
		showMainMenu(true, false);
		DarkBackground.enabled = false;
		CurrentGameMode = GMMainMenu;
		MenuButtonPressed = false;
		enableGameOverGroup(false);
		// A delay of 0 removes the crowd audio source at once, so it must be created again before
		// crowd sounds play in a new game.
		Destroy(crowdSoundAudioSource, 0);
		
		if (isMultiPlayerGame) {
			// Peers are told this player dropped before the match is left.
			GameCenterMultiplayerBinding.sendMessageToAllPeers("GameController", "multiPlayerGamePlayerDropped", gameCenterPlayerID, false);
			GameCenterMultiplayerBinding.disconnectFromMatch();
			if (canChat)
				StartCoroutine(enableChat(false));
			enableFields(ChatGroup, false);
		}
	}
}
