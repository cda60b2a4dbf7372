/*
 * Scores a made basket as a coroutine. It marks the ball as having scored and counts it at most
 * once, then applies scoring for the active game mode. Three-point shootout gives one point per
 * basket, or two for the money ball. In bonus mode the shot's amount is added, and once all five
 * hoops are lit the next of four rotating bonus rounds starts; a basket made during a running
 * bonus is passed to that round's handler. Old-school mode adds the amount directly. Each mode is
 * matched against the current mode or the mode held for a pause, so a basket landing during a
 * pause still scores.
 */
using System.Collections;
using UnityEngine;

public partial class GameController : MonoBehaviour
{
	public IEnumerator madeBasket(Transform scoreTrans, float curScoreAmt, Transform ballThatScored)
	{
		// Leaves before the ball or any totals are touched, so a blocked basket changes nothing.
		if (cannotScoreBasket)
		{
			yield break;
		}

		BallScript ballScript = (BallScript)ballThatScored.GetComponent("BallScript");
		ballScript.ballScoredPoints = true;
		// totalPoints is an int, so the sum is truncated: 2 plus 1.5 stores 3.
		ballScript.totalPoints = (int)(ballScript.totalPoints + curScoreAmt);

		// The flag keeps a ball that scores again from adding to ballsCompleted and
		// TotalBasketsMade a second time.
		if (!ballScript.ballHasBeenCounted)
		{
			ballsCompleted = ballsCompleted + 1;
			TotalBasketsMade = TotalBasketsMade + 1;
			ballScript.ballHasBeenCounted = true;
			if (ballScript.ballType == prizeBombBall)
			{
				((Renderer)ballScript.trailObject).enabled = false;
			}
			// Every ball type other than the normal prize ball is dropped to the fixed height
			// 0.39.
			if (ballScript.ballType != prizeBallNormal)
			{
				Vector3 ballPosition = ballScript.ballTransform.position;
				ballPosition.y = 0.39f;
				ballScript.ballTransform.position = ballPosition;
			}
		}

		// The hoop's script sits on the parent of the scoring transform.
		HoopScript hoopScript = (HoopScript)scoreTrans.parent.GetComponent("HoopScript");

		// The three mode checks are separate ifs rather than an else-if chain, and the achievement
		// check at the end runs after whichever of them match.
		if (CurrentGameMode == GMThreePointShootout || holdGameModeForPause == GMThreePointShootout)
		{
			// The passed amount is replaced, so hoop values don't matter in this mode; the
			// achievement check at the end receives 1, or 2 for the money ball.
			curScoreAmt = 1;
			TotalScore = TotalScore + 1;
			if (ballScript.ballNumber == moneyBallNumber)
			{
				curScoreAmt += 1;
				TotalScore = TotalScore + 1;
				hoopScript.StartCoroutine(hoopScript.showBallEffect(prizeMoneyBall));
				playAudioClip(cashRegisterAudio, Vector3.zero, SoundFXVolume, false);
				playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
			}
			else
			{
				hoopScript.StartCoroutine(hoopScript.flashSiren());
				playMadeBasketSound((int)ballScript.ballType);
				hoopScript.StartCoroutine(hoopScript.showBallEffect(ballScript.ballType));
			}
			updateScore();
			updateThreePointShootoutBaskets(ballScript);
		}

		if (CurrentGameMode == GMInTheBonus || holdGameModeForPause == GMInTheBonus)
		{
			TotalScore = TotalScore + curScoreAmt;
			updateScore();
			hoopScript.StartCoroutine(hoopScript.showBallEffect(ballScript.ballType));
			hoopScript.StartCoroutine(hoopScript.setSirenImage("lit"));

			if (!gameInBonus)
			{
				BonusCtr = 0;
				// Only hoops 1 through 5 are counted; index 0 is skipped.
				for (int n = 1; n < 6; n++)
				{
					if (hoopScriptArray[n].hoopIsLitUp)
					{
						BonusCtr = BonusCtr + 1;
					}
				}

				// A bonus starts only when all five hoops are lit; otherwise the basket gets the
				// normal flash and sound.
				if (BonusCtr == 5)
				{
					bonusTotalPoints = TotalScore;
					gameOverAudioHasBeenPlayed = false;
					gameInBonus = true;
					TotalBonuses = TotalBonuses + 1;
					updateScore();
					// Cycles through the four bonus rounds: from 4 it wraps to 1, so starting at 0
					// the order is 1, 2, 3, 4, 1.
					bonusType = bonusType + 1;
					if (bonusType > 4)
					{
						bonusType = 1;
					}

					if (bonusType == 1)
					{
						hoopScript.StartCoroutine(hoopScript.flashBasketNumber("normal"));
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						StartCoroutine(setupHoopsForDoubleBonus());
						// Short pause between the hoop setup and the lights, skin and message.
						yield return new WaitForSeconds(0.1f);
						StartCoroutine(flashLights(false));
						ballImageScriptObj.setBallType(currentBonus1BallSkin, true);
						StartCoroutine(flashDoubleBonusMessage());
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						isPlayingBonusAudio = true;
						// Adds the bonus duration to the game clock, and records the extended time
						// as the bonus start.
						timeLeft = timeLeft + bonusTimeBombsAway;
						bonusStartTime = timeLeft;
						bonusTime = bonusTimeBombsAway;
						updateTime(false);
						yield return new WaitForSeconds(0.1f);
						playBonusSound(bonusMusic1, Vector3.zero, SoundFXVolume, true);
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
						playBonusSound(bonusMusic2, Vector3.zero, SoundFXVolume, true);
						isPlayingBonusAudio = true;
						timeLeft = timeLeft + bonusTimeSpellShot;
						bonusStartTime = timeLeft;
						bonusTime = bonusTimeSpellShot;
						updateTime(false);
					}
					else if (bonusType == 3)
					{
						hoopScript.StartCoroutine(hoopScript.flashBasketNumber("normal"));
						bonusCompleted = false;
						ballImageScriptObj.setBallType(currentBonus3BallSkin, true);
						isPlayingBonusAudio = true;
						timeLeft = timeLeft + bonusTimeMovingTarget;
						bonusStartTime = timeLeft;
						bonusTime = bonusTimeMovingTarget;
						updateTime(false);
						// The moving target round starts at 5 points per basket, with 4 seconds
						// per basket.
						curBasketPoints = 5;
						secondsPerBasket = 4;
						StartCoroutine(startMovingTargetBonus());
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						playBonusSound(bonusMusic3, Vector3.zero, SoundFXVolume, true);
					}
					else if (bonusType == 4)
					{
						hoopScript.StartCoroutine(hoopScript.flashBasketNumber("normal"));
						rainbowHoopCtr = 0;
						bonusCompleted = false;
						machineDarkenBackground.renderer.enabled = !showDarkBackground;
						ballImageScriptObj.setBallType(currentBonus4BallSkin, true);
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						sendMessageToHoops("setupForRainbowBonus", false, 0f, string.Empty);
						for (int n = 1; n < 6; n++)
						{
							hoopScriptArray[n].darkenHoop();
							hoopScriptArray[n].pointsMarker.renderer.enabled = false;
						}
						// Hoops 2 to 5 are moved away, leaving hoop 1 visible.
						for (int cnt = 2; cnt < 6; cnt++)
						{
							hoopScriptArray[cnt].moveBasketOutOfSight(true, false, 0.1f);
						}
						// Waits for the hoops to move before lightening them again.
						yield return new WaitForSeconds(0.5f);
						sendMessageToHoops("lightenHoop", false, 0f, string.Empty);
						for (int n = 1; n < 6; n++)
						{
							hoopScriptArray[n].pointsMarker.renderer.enabled = false;
						}
						StartCoroutine(flashRainbowBonusMessage());
						playMadeBasketSound((int)ballScript.ballType);
						playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
						playBonusSound(bonusMusic4, Vector3.zero, SoundFXVolume, true);
						isPlayingBonusAudio = true;
						timeLeft = timeLeft + bonusTimeRainbow;
						bonusStartTime = timeLeft;
						bonusTime = bonusTimeRainbow;
						updateTime(false);
					}
				}
				else
				{
					hoopScript.StartCoroutine(hoopScript.flashBasketNumber("normal"));
					playMadeBasketSound((int)ballScript.ballType);
				}
			}
			else
			{
				// A bonus is already running, so the basket goes to the handler for that round.
				if (bonusType == 1)
				{
					hoopScript.StartCoroutine(hoopScript.flashBasketNumber("normal"));
					hoopScript.StartCoroutine(hoopScript.flashSirenBombsAway());
					playAudioClip(doubleBonusBasketMadeSound, Vector3.zero, SoundFXVolume, false);
					StartCoroutine(checkForAchievementBombsAway());
				}
				else if (bonusType == 2)
				{
					playMadeBasketSound((int)ballScript.ballType);
					hoopScript.showSpellShotEffect(ballScript.ballType);
					madeBasketForSpellShot(scoreTrans, hoopScript);
				}
				else if (bonusType == 3)
				{
					// Resets the moving target's per-basket countdown.
					secondsPerBasketCounter = 0;
					hoopScript.StartCoroutine(hoopScript.flashBasketNumber("normal"));
					madeBasketForMovingTarget(hoopScript);
					StartCoroutine(checkForAchievementSpirit());
					yield return new WaitForSeconds(0.2f);
					// The bonus may end during the 0.2 second wait, so the next target is chosen
					// only if it is still active.
					if (gameInBonus)
					{
						StartCoroutine(setNextBasketForMovingTarget(false));
					}
				}
				else if (bonusType == 4)
				{
					hoopScript.StartCoroutine(hoopScript.flashBasketNumber("normal"));
					madeBasketForRainbow(scoreTrans, hoopScript);
				}
			}
		}

		if (CurrentGameMode == GMOldSchool || holdGameModeForPause == GMOldSchool)
		{
			TotalScore = TotalScore + curScoreAmt;
			hoopScript.StartCoroutine(hoopScript.flashBasketNumber("normal"));
			updateScore();
			hoopScript.StartCoroutine(hoopScript.showBallEffect(ballScript.ballType));
			playMadeBasketSound((int)ballScript.ballType);
		}

		// Runs for all modes with the final amount.
		StartCoroutine(checkForAchievement(curScoreAmt, ballScript, true));
		yield return null;
	}
}
