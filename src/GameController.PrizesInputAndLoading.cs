/*
 * Builds the text tables that describe prizes and prize packs, converts scores to ticket awards,
 * reads touch input for on-screen buttons, loads the news message and saved preferences, and
 * applies the hoop rules for the moving-target, spell-shot and rainbow bonuses. These methods
 * share GameController state, such as the Prizes array, hoopScriptArray, the touch flags and the
 * news flags. Several of them also start coroutines or write fields that the caller checks later.
 * The news loader needs other code to clear loadingNews and retrievingNewTexture, and it falls
 * back to a default message when that does not happen in time.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class GameController : MonoBehaviour {
	/// <summary>
	/// Returns eight '~'-separated columns joined by ';', plus a ninth segment with a count. Each
	/// column ends with a trailing '~', one entry per prize index from 0 to totalPrizes-1. Example
	/// with two prizes whose saved strings start "1~…" and "0~…": the eighth column is "1~0~" and
	/// the last segment is "1".
	/// </summary>
	public virtual string getPrizes () {
		string strPrizeName = string.Empty;
		string strPrizeDesc = string.Empty;
		string customPrizeType = string.Empty;
		string strPrizeAdditionalInfo = string.Empty;
		string strPrizeTicketsToBuy = string.Empty;
		string canBuy = string.Empty;
		string canSell = string.Empty;
		string ticketsEarnedForPrize = string.Empty;
		string strPrizes;
		int quantityHeld;
		string[] fields;
		int i;
		int prizeCtr;
		prizeCtr = 0;
		i = 0;
		while (i < totalPrizes) {
			var prizeInfo = default( string[] );
			// The prizeName, prizeDesc and other prize fields are indexes into the array that
			// getPrizeInfo returns, so the columns stay aligned by prize index.
			prizeInfo = PrizeControlScript.getPrizeInfo (i);
			strPrizeName += prizeInfo [prizeName] + "~";
			strPrizeDesc += prizeInfo [prizeDesc] + "~";
			customPrizeType += prizeInfo [prizeCustomPrizeType] + "~";
			strPrizeAdditionalInfo += prizeInfo [prizeAdditionalInfo] + "~";
			strPrizeTicketsToBuy += prizeInfo [prizeTicketsToBuy] + "~";
			canSell += prizeInfo [prizeCanSell] + "~";
			canBuy += prizeInfo [prizeCanBuy] + "~";
			// "~"[0] is the char '~'. The first field of the saved prize string goes into the
			// output column and is also used as the held quantity.
			fields = Prizes [i].Split ("~" [0]);
			ticketsEarnedForPrize += fields [0] + "~";
			quantityHeld = 0;
			// An empty or non-numeric first field counts as zero, so that prize is not counted.
			if (isNumeric (fields [0])) {
				quantityHeld = int.Parse (fields [0]);
			}
			if (quantityHeld > 0) {
				prizeCtr++;
			}
			i++;
		}
		strPrizes = strPrizeName + ";" + strPrizeDesc + ";" + customPrizeType + ";" + strPrizeAdditionalInfo + ";" + strPrizeTicketsToBuy + ";" + canSell + ";" + canBuy + ";" + ticketsEarnedForPrize + ";" + prizeCtr.ToString ();
		return strPrizes;
	}

	/// <summary>
	/// Uses the same column layout as getPrizes, but with only four columns (name, description,
	/// additional info, tickets to buy) and no trailing count. It loops over totalPrizes, so
	/// getPrizePackInfo must accept every index in that range.
	/// </summary>
	public virtual string getPrizePacks () {
		string strPrizeName = string.Empty;
		string strPrizeDesc = string.Empty;
		string strPrizeAdditionalInfo = string.Empty;
		string strPrizeTicketsToBuy = string.Empty;
		string strPrizePacks;
		int i;
		i = 0;
		while (i < totalPrizes) {
			var prizeInfo = default( string[] );
			prizeInfo = PrizeControlScript.getPrizePackInfo (i);
			strPrizeName += prizeInfo [prizeName] + "~";
			strPrizeDesc += prizeInfo [prizeDesc] + "~";
			strPrizeAdditionalInfo += prizeInfo [prizeAdditionalInfo] + "~";
			strPrizeTicketsToBuy += prizeInfo [prizeTicketsToBuy] + "~";
			i++;
		}
		strPrizePacks = strPrizeName + ";" + strPrizeDesc + ";" + strPrizeAdditionalInfo + ";" + strPrizeTicketsToBuy;
		return strPrizePacks;
	}
	
	/// <summary>
	/// Scales 0–255 channel values to the 0–1 range that Color uses. For example, (255, 128, 0)
	/// becomes (1, ~0.502, 0). The three-argument Color constructor leaves alpha at 1.
	/// </summary>
	public virtual Color getRGBColor (float redValue, float greenValue, float blueValue) {
		redValue /= 255;
		greenValue /= 255;
		blueValue /= 255;
		return new Color(redValue, greenValue, blueValue);
	}

	/// <summary>
	/// Maps a score to tickets using piecewise bands chosen by HoldCurrentGameMode. Each band adds
	/// fixed amounts for the bands below it, plus a rate for the part of the score inside the band.
	/// A score below 1, or a mode that matches none of the three branches, yields 0.
	/// </summary>
	public virtual int getTotalTickets (int score) {
		int totalTickets;
		if (score < 1) {
			totalTickets = 0;
		} else {
			var ticketsEarned = default( int );
			var gameMode = default( float );
			gameMode = HoldCurrentGameMode;
			if (gameMode == GMInTheBonus) {
				if (score < 100) {
					// score is an int, so score / 8 truncates before Mathf.Round runs. For
					// example, 7 / 8 = 0, which is then raised to the minimum of 1, and 50 / 8 =
					// 6.
					ticketsEarned = (int)Mathf.Round (score / 8);
					if (ticketsEarned < 1) {
						ticketsEarned = 1;
					}
				} else {
					if (score < 250) {
						ticketsEarned = (int)Mathf.Round(12);
						// This is a float division, so it rounds properly. For example, a score of
						// 120 gives 12 + Round(20 / 7.5 = 2.67) = 3, for 15 tickets.
						ticketsEarned += (int)Mathf.Round((score - 100) / 7.5f);
					} else {
						if (score < 500) {
							ticketsEarned = (int)Mathf.Round(12);
							ticketsEarned += (int)Mathf.Round(20);
							// This is an int division again. For example, a score of 300 gives 12
							// + 20 + (50 / 6 = 8) = 40 tickets.
							ticketsEarned += (int)Mathf.Round((score - 250) / 6);
						} else {
							ticketsEarned = (int)Mathf.Round(12);
							ticketsEarned += (int)Mathf.Round(20);
							ticketsEarned += (int)Mathf.Round(41);
							ticketsEarned += (int)Mathf.Round((score - 500) / 4);
						}
					}
				}
			} else {
				if (gameMode == GMOldSchool) {
					if (score < 50) {
						// A float division, floored at 1. For example, a score of 30 gives
						// Round(12.5), which Mathf.Round takes to the even value 12.
						ticketsEarned = (int)Mathf.Round(score / 2.4f);
						if (ticketsEarned < 1) {
							ticketsEarned = 1;
						}
					} else {
						if (score < 100) {
							// Mathf.Round turns these fixed amounts into 21, 24 and 28. For
							// example, a score of 120 gives 21 + 24 + Round(20 / 1.8 = 11.1) = 56
							// tickets.
							ticketsEarned = (int)Mathf.Round(20.833334f);
							ticketsEarned += (int)Mathf.Round((score - 50) / 2.1f);
						} else {
							if (score < 150) {
								ticketsEarned = (int)Mathf.Round(20.833334f);
								ticketsEarned += (int)Mathf.Round(23.809525f);
								ticketsEarned += (int)Mathf.Round((score - 100) / 1.8f);
							} else {
								ticketsEarned = (int)Mathf.Round(20.833334f);
								ticketsEarned += (int)Mathf.Round(23.809525f);
								ticketsEarned += (int)Mathf.Round(27.777779f);
								ticketsEarned += (int)Mathf.Round((score - 150) / 1.5f);
							}
						}
					}
				} else {
					if (gameMode == GMThreePointShootout) {
						if (score < 10) {
							// For example, a score of 9 gives Round(12.15) = 12, and a score of 0
							// never gets here because of the check for scores below 1.
							ticketsEarned = (int)Mathf.Round(score * 1.35f);
							if (ticketsEarned < 1) {
								ticketsEarned = 1;
							}
						} else {
							if (score < 15) {
								// Mathf.Round(13.5f) returns the even value 14. So a score of 12
								// gives 14 + 4 = 18, and a score of 30 gives 14 + 10 + 14 + 16 +
								// 28 + 2 * 25 = 132.
								ticketsEarned = (int)Mathf.Round(13.5f);
								ticketsEarned += (int)Mathf.Round((score - 10) * 2);
							} else {
								if (score < 20) {
									ticketsEarned = (int)Mathf.Round(13.5f);
									ticketsEarned += (int)Mathf.Round(10);
									ticketsEarned += (int)Mathf.Round((score - 15) * 2.8f);
								} else {
									if (score < 24) {
										ticketsEarned = (int)Mathf.Round(13.5f);
										ticketsEarned += (int)Mathf.Round(10);
										ticketsEarned += (int)Mathf.Round(14.0f);
										ticketsEarned += (int)Mathf.Round((score - 20) * 4);
									} else {
										if (score < 28) {
											ticketsEarned = (int)Mathf.Round(13.5f);
											ticketsEarned += (int)Mathf.Round(10);
											ticketsEarned += (int)Mathf.Round(14.0f);
											ticketsEarned += (int)Mathf.Round(16);
											ticketsEarned += (int)Mathf.Round((score - 24) * 7);
										} else {
											ticketsEarned = (int)Mathf.Round(13.5f);
											ticketsEarned += (int)Mathf.Round(10);
											ticketsEarned += (int)Mathf.Round(14.0f);
											ticketsEarned += (int)Mathf.Round(16);
											ticketsEarned += (int)Mathf.Round(28);
											ticketsEarned += (int)Mathf.Round((score - 28) * 25);
										}
									}
								}
							}
						}
					} 
				}
			}
			totalTickets = ticketsEarned;
		}
		return totalTickets;
	}

	// grow an object back or forward
	public virtual void growObject (Transform objectToGrow, string dir, bool playSoundUponCompletion) {
		// A dir value other than "back" or "forward" does nothing. Both calls pass the shared ball
		// sound and the effects volume through to GrowIt.
		var scriptGrowIt = (GrowIt)objectToGrow.GetComponent(typeof(GrowIt));
		if (dir == "back") {
			scriptGrowIt.growBack (ballClank, SoundFXVolume, playSoundUponCompletion);
		}
		if (dir == "forward") {
			scriptGrowIt.growForward (ballClank, SoundFXVolume, playSoundUponCompletion);
		}
	}

	// hide the progress wheel
	public virtual void hideProgressWheel () {
		// Stops the animation, then disables both the camera and the renderer, so the wheel is
		// neither updated nor drawn.
		progressWheelScript.stopAnimation ();
		progressWheelCamera.enabled = false;
		progressWheel.renderer.enabled = false;
	}
	
	// Check to see if one of the buttons on the screen has been touched
	public virtual bool hitButton (GUITexture textureToCheck, bool lastCheckForCycle) {
		// Reports a tap only on the frame when the touches end. The hit test uses the position
		// saved on the frame the first touch began, not where the finger was lifted.
		// touchingScreen and fingerTouchPos persist between calls, so this relies on being polled
		// every frame.
		touchedButton = false;
		touchCtr = Input.touchCount;
		if (touchCtr > 0) {
			if (!touchingScreen) {
				touchingScreen = true;
				finishedTouch = false;
				// The position is saved only once per touch, so dragging the finger does not move
				// the point that gets tested on release.
				fingerTouchPos = Input.GetTouch(0).position;
			}
		} else {
			if (touchingScreen) {
				finishedTouch = true;
				if (textureToCheck.HitTest(fingerTouchPos, mainCamera)) {
					touchedButton = true;
				}
				// When several buttons are checked in the same frame, only the call with
				// lastCheckForCycle true clears touchingScreen. The earlier calls in that frame
				// still see the release and test their own button. Passing true too early would
				// hide the tap from the buttons checked after it.
				if (lastCheckForCycle) {
					touchingScreen = false;
				}
			}
		}
		return touchedButton;
	}

	// Check to see if one of the buttons on the screen has been touched - only used when game is paused
	public virtual bool hitButtonGamePaused (GUITexture textureToCheck) {
		// Tests the live position of the first touch, so unlike hitButton this returns true on
		// every frame the finger stays over the texture.
		return Input.touchCount > 0 && textureToCheck.HitTest(Input.GetTouch(0).position, mainCamera);
	}

	// Check to see if help button has been touched by checking the help position
	public virtual bool hitButtonGameHelp () {
		// Uses the mouse position while any touch exists. Unity screen coordinates start at the
		// bottom-left, so this is a hit left of helpPos.x and above helpPos.y, the upper-left
		// area.
		return Input.touchCount > 0 && Input.mousePosition.x < helpPos.x && Input.mousePosition.y > helpPos.y;
	}

	/// <summary>
	/// Accepts any non-empty string made only of digits, '.' and '-', in any order or count. For
	/// example, "12" and "-3" are true, "1a" is false, and null or "" are false.
	/// </summary>
	public virtual bool isNumeric (string sText) {
		string sNumbers = "0123456789.-";
		bool result = true;
		if (sText == null || sText == string.Empty)
		{
			result = false;
			return result;
		}
		var j = default( int );
		for (j = 0; j < sText.Length; j++) {
			var sChar = default( string );
			sChar = sText.Substring (j, 1);
			if (sNumbers.IndexOf (sChar) == -1) {
				result = false;
				break;
			}
		}
		return result;
	}

	// load news section from web site
	public virtual IEnumerator loadNews () {
		// No news is loaded while the auto-submit or holiday message is showing.
		if ((showingAutoMessage || showingHappyHolidaysMessage)) {
			yield break;
		}
		loadingNews = true;
		// When offline, this shows the default news message at once and marks loading as finished,
		// without starting the request.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			MessageAction = MessageNewsAction;
			MessageNewsItemID = "0";
			MessageNewsType = "0";
			MessageTexture.texture = MessageNewsTexture;
			setupMessageGroup (string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, MessageNewsAction, MessageTexture.texture);
			newsLoaded = true;
			loadingNews = false;
			yield break;
		}
		newsLoaded = false;
		retrievingNewTexture = false;
		// The request runs as a coroutine on PHPScript. The loops below poll the shared flags
		// every 0.5 s and expect other code to clear loadingNews and then retrievingNewTexture.
		PHPScript.StartCoroutine_Auto (PHPScript.retrieveNewsInfo ());
		var startCheckTime = default( float );
		// realtimeSinceStartup is not affected by Time.timeScale, so the timeouts are measured in
		// wall-clock seconds.
		startCheckTime = Time.realtimeSinceStartup;
		while (loadingNews) {
			// The first phase is given 10 s. When it runs out, the default message is shown and
			// MenuButtonPressed is cleared so the menu accepts input again.
			if (startCheckTime + 10 < Time.realtimeSinceStartup) {
				MessageAction = MessageNewsAction;
				MessageNewsItemID = "0";
				MessageNewsType = "0";
				MessageTexture.texture = MessageNewsTexture;
				setupMessageGroup (string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, MessageAction, MessageTexture.texture);
				newsLoaded = true;
				loadingNews = false;
				MenuButtonPressed = false;
				yield break;
			}
			yield return new WaitForSeconds (0.5f);
		}
		while (retrievingNewTexture) {
			// This is measured from the same start time, so the texture phase only has what is
			// left of a 15 s total. For example, if the text took 8 s, the texture gets about 7 s.
			if (startCheckTime + 15 < Time.realtimeSinceStartup) {
				MessageAction = MessageNewsAction;
				MessageNewsItemID = "0";
				MessageNewsType = "0";
				MessageTexture.texture = MessageNewsTexture;
				setupMessageGroup (string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, MessageAction, MessageTexture.texture);
				newsLoaded = true;
				loadingNews = false;
				MenuButtonPressed = false;
				yield break;
			}
			yield return new WaitForSeconds (0.5f);
		}
		// When both phases finish without newsLoaded being set, the same default message is used.
		// Unlike the timeout paths, MenuButtonPressed is left unchanged here.
		if (!newsLoaded) {
			MessageAction = MessageNewsAction;
			MessageNewsItemID = "0";
			MessageNewsType = "0";
			MessageTexture.texture = MessageNewsTexture;
			setupMessageGroup (string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, MessageAction, MessageTexture.texture);
			newsLoaded = true;
			loadingNews = false;
		}
	}

	public virtual void loadPlayerPrefs () {
		int i;
		i = 1;
		// Achievements are read for indexes 1 to totalAchievements, so the array needs at least
		// totalAchievements + 1 slots, and slot 0 is not loaded.
		while (i <= totalAchievements) {
			achievements [i] = PlayerPrefs.GetInt ("achievement" + i, 0);
			i++;
		}
		var prizeCtr = default( int );
		int prizeCtrMax;
		prizeCtr = 0;
		prizeCtrMax = totalPrizes - 1;
		while (prizeCtr <= prizeCtrMax) {
			// Prizes 0 and 1 have their own non-zero defaults when nothing is saved. Every other
			// prize defaults to "0~0~0~0", so getPrizes counts none of them as held.
			if (prizeCtr == 0) {
				Prizes [prizeCtr] = PlayerPrefs.GetString ("Prize" + prizeCtr, "1~2~0~1");
			} else {
				if (prizeCtr == 1) {
					Prizes [prizeCtr] = PlayerPrefs.GetString ("Prize" + prizeCtr, "1~1~1~1");
				} else {
					Prizes [prizeCtr] = PlayerPrefs.GetString ("Prize" + prizeCtr, "0~0~0~0");
				}
			}
			prizeCtr++;
		}
		TotalTicketsAllTime = PlayerPrefs.GetInt ("TotalTicketsAllTime", 0);
		displayAdCtr = PlayerPrefs.GetInt ("displayAdCtr", 1);
		var sInstallDate = default( string );
		// The fallback is the current local time formatted by DateTime.ToString with the current
		// culture. It is used only when no install date has been stored.
		sInstallDate = System.DateTime.Now.ToString ();
		programInstallDate = PlayerPrefs.GetString ("programInstallDate", sInstallDate);
		// The play counters are loaded only when the build is both the free version and the
		// Android version, so in other builds they keep their current values.
		if (isFreeVersion && isAndroidVersion) {
			timesPlayed = PlayerPrefs.GetFloat ("timesPlayed", 0);
			timesLeft = PlayerPrefs.GetFloat ("timesLeft", maxTimesPlayed);
		}
		SoundFXVolume = PlayerPrefs.GetFloat ("SoundFXVolume", DefaultVolume);
		PlayerName = PlayerPrefs.GetString ("lastPlayerName", string.Empty);
		// An empty saved name is replaced with "Player1" and the preferences are saved at once
		// through savePlayerPrefs.
		if (PlayerName == string.Empty) {
			PlayerName = "Player1";
			savePlayerPrefs ();
		}
		ChatMessageShown = PlayerPrefs.GetFloat ("ChatMessageShown", 0);
		ScoreSubmitAuto = PlayerPrefs.GetFloat ("ScoreSubmitAuto", 1);
		GameHasBeenRated = PlayerPrefs.GetFloat ("GameHasBeenRated", 0);
		LastViewDate = PlayerPrefs.GetString ("LastViewDate", "99/99");
		ScoreSubmitAutoMessageShown = PlayerPrefs.GetFloat ("ScoreSubmitAutoMessageShown", 0);
		HappyHolidaysMessageShown = PlayerPrefs.GetFloat ("HappyHolidaysMessageShown", 0);
		KiipIsOn = PlayerPrefs.GetFloat ("KiipIsOn", 1);
		// In the Bonus stats
		TotalGamesPlayedITB = (int)PlayerPrefs.GetFloat ("TotalGamesPlayedITB", 0);
		TotalScoreForAllGamesITB = (int)PlayerPrefs.GetFloat ("TotalScoreForAllGamesITB", 0);
		TotalOverallBallsITB = (int)PlayerPrefs.GetFloat ("TotalOverallBallsITB", 0);
		TotalOverallBasketsMadeITB = (int)PlayerPrefs.GetFloat ("TotalOverallBasketsMadeITB", 0);
		TotalMinutesPlayedITB = (int)PlayerPrefs.GetFloat ("TotalMinutesPlayedITB", 0);
		HighestScoreITB = (int)PlayerPrefs.GetFloat ("HighestScoreITB", 0);
		MostBallsInOneGameITB = (int)PlayerPrefs.GetFloat ("MostBallsInOneGameITB", 0);
		LowestScoreITB = (int)PlayerPrefs.GetFloat ("LowestScoreITB", 0);
		MostBasketsMadeITB = (int)PlayerPrefs.GetFloat ("MostBasketsMadeITB", 0);
		MostBonusesITB = (int)PlayerPrefs.GetFloat ("MostBonusesITB", 0);
		LongestTimePlayedITB = PlayerPrefs.GetFloat ("LongestTimePlayedITB", 0);
		ShortestTimePlayedITB = PlayerPrefs.GetFloat ("ShortestTimePlayedITB", 0);
		BestShootingPercentageITB = PlayerPrefs.GetFloat ("BestShootingPercentageITB", 0);
		WorstShootingPercentageITB = PlayerPrefs.GetFloat ("WorstShootingPercentageITB", 0);
		// Old School stats
		TotalGamesPlayedOS = (int)PlayerPrefs.GetFloat ("TotalGamesPlayedOS", 0);
		TotalScoreForAllGamesOS = (int)PlayerPrefs.GetFloat ("TotalScoreForAllGamesOS", 0);
		TotalOverallBallsOS = (int)PlayerPrefs.GetFloat ("TotalOverallBallsOS", 0);
		TotalOverallBasketsMadeOS = (int)PlayerPrefs.GetFloat ("TotalOverallBasketsMadeOS", 0);
		TotalMinutesPlayedOS = (int)PlayerPrefs.GetFloat ("TotalMinutesPlayedOS", 0);
		HighestScoreOS = (int)PlayerPrefs.GetFloat ("HighestScoreOS", 0);
		MostBallsInOneGameOS = (int)PlayerPrefs.GetFloat ("MostBallsInOneGameOS", 0);
		LowestScoreOS = (int)PlayerPrefs.GetFloat ("LowestScoreOS", 0);
		MostBasketsMadeOS = (int)PlayerPrefs.GetFloat ("MostBasketsMadeOS", 0);
		MostBonusesOS = (int)PlayerPrefs.GetFloat ("MostBonusesOS", 0);
		LongestTimePlayedOS = PlayerPrefs.GetFloat ("LongestTimePlayedOS", 0);
		ShortestTimePlayedOS = PlayerPrefs.GetFloat ("ShortestTimePlayedOS", 0);
		BestShootingPercentageOS = PlayerPrefs.GetFloat ("BestShootingPercentageOS", 0);
		WorstShootingPercentageOS = PlayerPrefs.GetFloat ("WorstShootingPercentageOS", 0);
		// 3-Point Shootout stats
		TotalGamesPlayed3Pt = (int)PlayerPrefs.GetFloat ("TotalGamesPlayed3Pt", 0);
		TotalScoreForAllGames3Pt = (int)PlayerPrefs.GetFloat ("TotalScoreForAllGames3Pt", 0);
		TotalOverallBalls3Pt = (int)PlayerPrefs.GetFloat ("TotalOverallBalls3Pt", 0);
		TotalOverallBasketsMade3Pt = (int)PlayerPrefs.GetFloat ("TotalOverallBasketsMade3Pt", 0);
		TotalMinutesPlayed3Pt = (int)PlayerPrefs.GetFloat ("TotalMinutesPlayed3Pt", 0);
		HighestScore3Pt = (int)PlayerPrefs.GetFloat ("HighestScore3Pt", 0);
		MostBallsInOneGame3Pt = (int)PlayerPrefs.GetFloat ("MostBallsInOneGame3Pt", 0);
		LowestScore3Pt = (int)PlayerPrefs.GetFloat ("LowestScore3Pt", 0);
		MostBasketsMade3Pt = (int)PlayerPrefs.GetFloat ("MostBasketsMade3Pt", 0);
		MostBonuses3Pt = (int)PlayerPrefs.GetFloat ("MostBonuses3Pt", 0);
		LongestTimePlayed3Pt = PlayerPrefs.GetFloat ("LongestTimePlayed3Pt", 0);
		ShortestTimePlayed3Pt = PlayerPrefs.GetFloat ("ShortestTimePlayed3Pt", 0);
		BestShootingPercentage3Pt = PlayerPrefs.GetFloat ("BestShootingPercentage3Pt", 0);
		WorstShootingPercentage3Pt = PlayerPrefs.GetFloat ("WorstShootingPercentage3Pt", 0);
	}

	// the ball hit the moving basket, so the basket moves out of the way
	public virtual void madeBasketForMovingTarget (HoopScript curHoopScript) {
		// Scoring is turned off before the basket leaves, so the same ball cannot score on this
		// hoop again while it moves. The sound is played at the world origin.
		curHoopScript.canScoreBasket = false;
		curHoopScript.movingBasketHorizontal = false;
		curHoopScript.moveBasketOutOfSight (true, false, 0.1f);
		playAudioClip (MovingTargetHitAudio, Vector3.zero, SoundFXVolume, false);
	}

	// handle a basket made during the spell shot bonus, where the baskets must be made in order
	public virtual void madeBasketForSpellShot (Transform scoreTrans, HoopScript curHoopScript) {
		// Once the bonus is completed, later hits are ignored. Hoops 1 to 5 are scanned, and index
		// 0 of hoopScriptArray is not used.
		if ((bonusCompleted)) {
			return;
		}
		bool firstLetterMade;
		bool secondLetterMade;
		bool thirdLetterMade;
		var nextNumberForSpell = default( string );
		var i = default( int );
		firstLetterMade = false;
		secondLetterMade = false;
		thirdLetterMade = false;
		nextNumberForSpell = string.Empty;
		i = 1;
		// Marks which of the three letters already have a made basket, by comparing each made
		// hoop's letter with spellShotLetterArray.
		while (i < 6) {
			if (hoopScriptArray [i].basketWasMade) {
				if (hoopScriptArray [i].currentSpellShotLetter == spellShotLetterArray [0]) {
					firstLetterMade = true;
				}
				if (hoopScriptArray [i].currentSpellShotLetter == spellShotLetterArray [1]) {
					secondLetterMade = true;
				}
				if (hoopScriptArray [i].currentSpellShotLetter == spellShotLetterArray [2]) {
					thirdLetterMade = true;
				}
			}
			i++;
		}
		i = 1;
		// Picks the letter to light next: the second letter after the first is hit, or the third
		// after the second, but only when that next letter is not made yet. Otherwise
		// nextNumberForSpell stays empty.
		while (i < 6) {
			if (curHoopScript.currentSpellShotLetter == spellShotLetterArray [0] && !secondLetterMade) {
				nextNumberForSpell = spellShotLetterArray [1];
				break;
			} else {
				if (curHoopScript.currentSpellShotLetter == spellShotLetterArray [1] && !thirdLetterMade) {
					nextNumberForSpell = spellShotLetterArray [2];
					break;
				}
			}
			i++;
		}
		var wrongHoop = default( bool );
		string currentLetter = curHoopScript.currentSpellShotLetter;
		// The first letter is never wrong. The second is wrong unless the first is made, and the
		// third is wrong unless both earlier letters are made. A wrong hit plays a sound and
		// resets this hoop.
		if (currentLetter ==  spellShotLetterArray [1]) {
			if (!firstLetterMade) {
				wrongHoop = true;
			}
		} else if (currentLetter ==  spellShotLetterArray [2]) {
			if (!firstLetterMade || !secondLetterMade) {
				wrongHoop = true;
			}
		}
		if (wrongHoop) {
			playAudioClip (wrongBasketMadeSound, scoreTrans.position, SoundFXVolume, false);
			curHoopScript.resetBasketForSpellShot ();
		} else {
			// The counter only increases the first time this hoop is made, so a repeated hit on
			// the same letter is not counted twice.
			if (!curHoopScript.basketWasMade) {
				spellShotHoopCtr++;
			}
			curHoopScript.basketWasMade = true;
			curHoopScript.StartCoroutine_Auto (curHoopScript.setSirenImage ("lit"));
			// A correct hit on the third letter ends the bonus and starts the achievement check
			// and the exit-from-bonus coroutines. For the other letters, the next letter's hoop is
			// brightened and this one is darkened.
			if (curHoopScript.currentSpellShotLetter == spellShotLetterArray [2]) {
				bonusCompleted = true;
				StartCoroutine_Auto (checkForAchievementSpellShot ());
				StartCoroutine_Auto (gameNoLongerInBonus ());
			} else {
				if (nextNumberForSpell != string.Empty) {
					i = 1;
					while (i < 6) {
						if (hoopScriptArray [i].currentSpellShotLetter == nextNumberForSpell) {
							hoopScriptArray [i].lightenHoop ();
							hoopScriptArray [i].pointsMarker.renderer.material.color = hoopScriptArray [i].normalNoColor;
							break;
						}
						i++;
					}
				}
				curHoopScript.darkenHoop ();
				curHoopScript.pointsMarker.renderer.material.color = curHoopScript.darkNumberColor;
				curHoopScript.StartCoroutine_Auto (curHoopScript.setSirenImage ("lit"));
				playAudioClip (spellShotShotMade, scoreTrans.position, SoundFXVolume, false);
			}
		}
	}

	// check to see if the ball hits a specific rainbow basket
	public virtual void madeBasketForRainbow (Transform scoreTrans, HoopScript curHoopScript) {
		// The flags below are set from canScoreBasket, not basketWasMade. A colour counts as
		// reached when any of hoops 1 to 5 showing it can still score.
		if ((bonusCompleted)) {
			return;
		}
		bool redBasketMade;
		bool orangeBasketMade;
		bool yellowBasketMade;
		bool greenBasketMade;
		var i = default( int );
		redBasketMade = false;
		orangeBasketMade = false;
		yellowBasketMade = false;
		greenBasketMade = false;
		i = 1;
		while (i < 6) {
			if (hoopScriptArray [i].canScoreBasket) {
				if (hoopScriptArray [i].currentRainbowColor == "red") {
					redBasketMade = true;
				}
				if (hoopScriptArray [i].currentRainbowColor == "orange") {
					orangeBasketMade = true;
				}
				if (hoopScriptArray [i].currentRainbowColor == "yellow") {
					yellowBasketMade = true;
				}
				if (hoopScriptArray [i].currentRainbowColor == "green") {
					greenBasketMade = true;
				}
			}
			i++;
		}
		// The required order is red, orange, yellow, green, blue. Each colour is wrong unless a
		// hoop with the previous colour can score, and red is never wrong.
		var wrongColor = default( bool );
		string currentColor = curHoopScript.currentRainbowColor;
		if (currentColor ==  "red") {
			// A first correct hit on red, orange, yellow or green changes this hoop's colour and
			// brings in hoop 2, 3, 4 or 5, with its points marker hidden.
			if (!curHoopScript.basketWasMade) {
				curHoopScript.setRainbowColor ();
				hoopScriptArray [2].moveBasketOutOfSight (false, false, 0.1f);
				hoopScriptArray [2].enableBasket ();
				hoopScriptArray [2].pointsMarker.renderer.enabled = false;
				playAudioClip (bonusRainbowBeam, scoreTrans.position, SoundFXVolume, false);
				rainbowHoopCtr++;
			}
		} else if (currentColor ==  "orange") {
			if (!redBasketMade) {
				wrongColor = true;
			}
			if (!wrongColor) {
				if (!curHoopScript.basketWasMade) {
					curHoopScript.setRainbowColor ();
					hoopScriptArray [3].moveBasketOutOfSight (false, false, 0.1f);
					hoopScriptArray [3].enableBasket ();
					hoopScriptArray [3].pointsMarker.renderer.enabled = false;
					playAudioClip (bonusRainbowBeam, scoreTrans.position, SoundFXVolume, false);
					rainbowHoopCtr++;
				}
			}
		} else if (currentColor ==  "yellow") {
			if (!orangeBasketMade) {
				wrongColor = true;
			}
			if (!wrongColor) {
				if (!curHoopScript.basketWasMade) {
					curHoopScript.setRainbowColor ();
					hoopScriptArray [4].moveBasketOutOfSight (false, false, 0.1f);
					hoopScriptArray [4].enableBasket ();
					hoopScriptArray [4].pointsMarker.renderer.enabled = false;
					playAudioClip (bonusRainbowBeam, scoreTrans.position, SoundFXVolume, false);
					rainbowHoopCtr++;
				}
			}
		} else if (currentColor ==  "green") {
			if (!yellowBasketMade) {
				wrongColor = true;
			}
			if (!wrongColor) {
				if (!curHoopScript.basketWasMade) {
					curHoopScript.setRainbowColor ();
					hoopScriptArray [5].moveBasketOutOfSight (false, false, 0.1f);
					hoopScriptArray [5].enableBasket ();
					hoopScriptArray [5].pointsMarker.renderer.enabled = false;
					playAudioClip (bonusRainbowBeam, scoreTrans.position, SoundFXVolume, false);
					rainbowHoopCtr++;
				}
			}
		} else if (currentColor ==  "blue") {
			if (!greenBasketMade) {
				wrongColor = true;
			}
			// Blue increases the counter only on its first hit, but it changes colour and plays
			// the beam on every correct hit.
			if (!wrongColor) {
				if (!curHoopScript.basketWasMade) {
					rainbowHoopCtr++;
				}
				curHoopScript.setRainbowColor ();
				playAudioClip (bonusRainbowBeam, scoreTrans.position, SoundFXVolume, false);
			}
		}
		// This checks currentRainbowColor again, after setRainbowColor may have changed it. The
		// bonus ends when this hoop now reads "blue", and it also starts the rainbow achievement
		// check and the exit-from-bonus coroutine.
		if (!wrongColor) {
			curHoopScript.basketWasMade = true;
			if (curHoopScript.currentRainbowColor == "blue") {
				bonusCompleted = true;
				StartCoroutine_Auto (checkForAchievementRainbow ());
				StartCoroutine_Auto (gameNoLongerInBonus ());
			}
		} else {
			playAudioClip (wrongBasketMadeSound, scoreTrans.position, SoundFXVolume, false);
		}
	}

	// reward an extra play when the ad is clicked in the android version
	public virtual void mobclixAdClicked () {
		// Each click adds one play. The value is saved right away, the on-screen count is
		// refreshed, and the install info is sent to the server through PHPScript.
		timesLeft++;
		PlayerPrefs.SetFloat ("timesLeft", timesLeft);
		updatePlaysLeftText ();
		PHPScript.StartCoroutine_Auto (PHPScript.updateInstallInfo ());
	}

	// interval check for a click/press of the ad in the android version
	public virtual IEnumerator monitorForMobclixAdClick () {
		bool stopMonitoring;
		float lastCheckTime;
		stopMonitoring = false;
		// Starting at 0 makes the first request go out on the first pass. After that, a new ad is
		// requested at most once every 2 s of real time while none is loaded.
		lastCheckTime = 0;
		while (!stopMonitoring) {
			if (MobclixAndroid.adWasLoaded && !mobclixIsVisible) {
				setMobclixVisible (true);
			} else {
				if (!MobclixAndroid.adWasLoaded) {
					if (mobclixIsVisible) {
						setMobclixVisible (false);
					}
					if (Time.realtimeSinceStartup > lastCheckTime + 2) {
						MobclixAndroid.getAd ();
						lastCheckTime = Time.realtimeSinceStartup;
					}
				}
			}
			// A click gives the reward, clears the click flag so it is counted only once, and asks
			// for a new ad.
			if (MobclixAndroid.adWasClicked) {
				mobclixAdClicked ();
				MobclixAndroid.adWasClicked = false;
				MobclixAndroid.getAd ();
			}
			yield return new WaitForSeconds (0.25f);
		}
	}

	// move hoops into position
	public virtual IEnumerator moveHoopsIntoPlace () {
		// In three-point mode, only the hoop numbered 1 comes in. This branch has no yield, so the
		// coroutine ends in the same frame.
		if (CurrentGameMode == GMThreePointShootout) {
			cur3PtHoopNo = 1;
			int hoopIndex;
			hoopIndex = 1;
			while (hoopIndex < 6) {
				if (hoopScriptArray [hoopIndex].threePointBasketNumber == cur3PtHoopNo) {
					hoopScriptArray [hoopIndex].moveBasketOutOfSight (false, false, 0.08f);
				}
				hoopIndex++;
			}
		} else {
			// middle one comes first
			hoopScriptArray [3].moveBasketOutOfSight (false, false, 0.08f);
			yield return new WaitForSeconds (0.3f);
			// then the mid side baskets
			hoopScriptArray [1].moveBasketOutOfSight (false, false, 0.08f);
			hoopScriptArray [5].moveBasketOutOfSight (false, false, 0.08f);
			yield return new WaitForSeconds (0.3f);
			// then the outside side baskets
			hoopScriptArray [2].moveBasketOutOfSight (false, false, 0.08f);
			hoopScriptArray [4].moveBasketOutOfSight (false, false, 0.08f);
		}
	}
}
