/*
 * Runs timed text loops and the end-of-game sequence as Unity coroutines. Each message loop keeps
 * a local step counter and shows one line through displayStaticMessage every 0.8 seconds. The
 * counter advances only while the game is not paused and wraps back to 1 after the last step. A
 * loop ends only when flashingMessage or gameInBonus is cleared elsewhere. endGame dims the screen
 * and waits for outstanding balls, then stops play, records scores and starts showGameOver.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityScript.Lang;

public partial class GameController : MonoBehaviour
{
	/// <summary>
	/// Before the game starts, the loop cycles the seven-step rules text. Once gameStarted is set,
	/// it alternates the station lines instead. Both branches share messageStep.
	/// </summary>
	public IEnumerator showReadyForBasketball(string stationNo)
	{
		float messageStep = 1;
		flashingMessage = true;
		while (flashingMessage)
		{
			if (!gameIsPaused)
			{
				if (!gameStarted)
				{
					if (messageStep == 1)
					{
						displayStaticMessage(false, "3 PT SHOOTOUT", Color.white, false, 0);
					}

					if (messageStep == 2)
					{
						displayStaticMessage(false, "YOU GET 5 SHOTS", Color.white, false, 0);
					}

					if (messageStep == 3)
					{
						displayStaticMessage(false, "AT EACH HOOP", Color.white, false, 0);
					}

					if (messageStep == 4)
					{
						displayStaticMessage(false, "THE 5TH SHOT", Color.white, false, 0);
					}

					if (messageStep == 5)
					{
						displayStaticMessage(false, "(THE MONEY BALL)", Color.white, false, 0);
					}

					if (messageStep == 6)
					{
						displayStaticMessage(false, "IS WORTH 2 PTS", Color.white, false, 0);
					}

					if (messageStep == 7)
					{
						if (!gameStarted)
						{
							displayStaticMessage(false, "TAP TO START", Color.white, false, 0);
							// This wait adds to the regular 0.8-second wait below, so "TAP TO
							// START" stays up for about 2.8 seconds.
							yield return new WaitForSeconds(2);
						}
					}

					messageStep += 1;
					if (messageStep == 8)
					{
						messageStep = 1;
					}
				}
				else
				{
					if (messageStep == 1)
					{
						displayStaticMessage(false, "YOU ARE AT", Color.white, false, 0);
					}

					if (messageStep == 2)
					{
						displayStaticMessage(false, "STATION " + stationNo, Color.white, false, 0);
					}

					// Step 3 shows nothing new, so the station cycle lasts three beats: 1, 2, 3,
					// then back to 1.
					messageStep += 1;
					if (messageStep == 4)
					{
						messageStep = 1;
					}
				}
			}

			// The wait also runs while paused, so a paused loop checks the flag every 0.8 seconds
			// without advancing its step.
			yield return new WaitForSeconds(0.8F);
		}
	}

	public IEnumerator showBonus_sounds()
	{
		float messageStep = 1;
		Color yellowTextColor = getRGBColor(247, 148, 29);
		// gameInBonus is checked once per beat, so the loop can show one more message after the
		// bonus is cleared.
		while (gameInBonus)
		{
			if (!gameIsPaused)
			{
				if (messageStep == 1)
				{
					displayStaticMessage(true, "DOUBLE BONUS!", yellowTextColor, false, 0);
				}

				if (messageStep == 2)
				{
					displayStaticMessage(true, "SHOOT FAST!", yellowTextColor, false, 0);
				}

				if (messageStep == 3)
				{
					displayStaticMessage(true, "POINTS ARE", yellowTextColor, false, 0);
				}

				if (messageStep == 4)
				{
					displayStaticMessage(true, "DOUBLED FOR", yellowTextColor, false, 0);
				}

				if (messageStep == 5)
				{
					// bonusTimeBombsAway is read each time this step comes round, so the text
					// shows the value current at that moment.
					displayStaticMessage(true, bonusTimeBombsAway + " SECONDS", yellowTextColor, false, 0);
				}

				messageStep += 1;
				if (messageStep == 6)
				{
					messageStep = 1;
				}
			}

			yield return new WaitForSeconds(0.8F);
		}
	}

	public IEnumerator showSpellShot()
	{
		float messageStep = 1;
		Color blueTextColor = getRGBColor(198, 156, 109);
		while (gameInBonus)
		{
			if (!gameIsPaused)
			{
				if (messageStep == 1)
				{
					displayStaticMessage(true, "SPELL SHOT!", blueTextColor, false, 0);
				}

				if (messageStep == 2)
				{
					// Reads the first three entries of spellShotLetterArray, so the array needs at
					// least three elements while this loop runs.
					displayStaticMessage(true, "SPELL " + spellShotLetterArray[0] + "-" + spellShotLetterArray[1] + "-" + spellShotLetterArray[2], blueTextColor, false, 0);
				}

				if (messageStep == 3)
				{
					displayStaticMessage(true, "IN ORDER", blueTextColor, false, 0);
				}

				if (messageStep == 4)
				{
					displayStaticMessage(true, "FOR " + spellShotCompletedBonus + " PTS", blueTextColor, false, 0);
				}

				messageStep += 1;
				if (messageStep == 5)
				{
					messageStep = 1;
				}
			}

			yield return new WaitForSeconds(0.8F);
		}
	}

	public IEnumerator showRainbow()
	{
		float messageStep = 1;
		Color yellowTextColor = getRGBColor(255, 255, 0);
		while (gameInBonus)
		{
			if (!gameIsPaused)
			{
				if (messageStep == 1)
				{
					displayStaticMessage(true, "RAINBOW JUMPERS!", yellowTextColor, false, 0);
				}

				if (messageStep == 2)
				{
					displayStaticMessage(true, "YOU HAVE", yellowTextColor, false, 0);
				}

				if (messageStep == 3)
				{
					displayStaticMessage(true, bonusTimeRainbow + " SECONDS TO", yellowTextColor, false, 0);
				}

				if (messageStep == 4)
				{
					displayStaticMessage(true, "LIGHT UP THE", yellowTextColor, false, 0);
				}

				if (messageStep == 5)
				{
					displayStaticMessage(true, "BASKETS FROM", yellowTextColor, false, 0);
				}

				if (messageStep == 6)
				{
					displayStaticMessage(true, "LEFT TO RIGHT", yellowTextColor, false, 0);
				}

				if (messageStep == 7)
				{
					displayStaticMessage(true, "FOR " + rainbowCompletedBonus + " PTS", yellowTextColor, false, 0);
				}

				messageStep += 1;
				if (messageStep == 8)
				{
					messageStep = 1;
				}
			}

			yield return new WaitForSeconds(0.8F);
		}
	}

	/// <summary>
	/// The gameIsPaused parameter hides the field of the same name. When true, the ball wait, the
	/// audio and all score handling are skipped.
	/// </summary>
	public IEnumerator endGame(bool gameIsPaused, bool hidePauseButton)
	{
		GameOverNameEntry.font.material.color = Color.black;
		if (hidePauseButton)
		{
			GamePauseButton.enabled = false;
		}

		// The backdrop is set to 35% alpha before it is enabled, so it appears already dimmed.
		setBackgroundAlpha(DarkBackground, 0.35F);
		DarkBackground.enabled = true;
		gameOver = true;

		if (!gameIsPaused)
		{
			// gameOverAudioHasBeenPlayed stops the game-over clip from playing again if endGame
			// runs more than once.
			if (!gameOverAudioHasBeenPlayed)
			{
				gameOverAudioHasBeenPlayed = true;
				playAudioClip(gameOverAudio, Vector3.zero, SoundFXVolume, false);
			}

			// The loop waits in one-second steps while countdown runs 5, 4, 3, 2, 1, 0. That gives
			// at most six seconds, and it stops early once ballsCompleted equals ballCtr.
			for (float countdown = 5; !(countdown <= -1) && ballCtr != ballsCompleted; countdown -= 1)
			{
				yield return new WaitForSeconds(1);
			}
		}

		gameStarted = false;
		draggingBall = false;
		// The bonus audio is paused rather than stopped, and the flag is cleared so the pause
		// happens only once.
		if (isPlayingBonusAudio)
		{
			bonusSoundAudioSource.Pause();
			isPlayingBonusAudio = false;
		}

		gameInBonus = false;
		displayStaticMessage(true, "GAME OVER", Color.white, false, 0.8F);

		if (!gameIsPaused)
		{
			// Scores are kept per game mode, keyed by the mode's string form. The check sets
			// isALocalHighScore, which the next line reads.
			HighScoresScript.checkForLocalHighScore(CurrentGameMode.ToString(), TotalScore);
			if (HighScoresScript.isALocalHighScore)
			{
				string dateNow = DateTime.Now.ToString();
				HighScoresScript.SaveLocalScore(PlayerName, (int)TotalScore, CurrentGameMode.ToString(), dateNow);
				GameOverHighScoreMessageLocal.text = "New Local High Score!";
			}
			else
			{
				string lowestScore = HighScoresScript.GetLowestLocalHighScore(CurrentGameMode.ToString());
				GameOverHighScoreMessageLocal.text = "Lowest local score: " + lowestScore;
			}

			if (gameCenterIsAvailable)
			{
				if (CurrentGameMode == GMInTheBonus)
				{
					// The leaderboard id is a mode prefix plus freeVersionSuffix. Other game modes
					// report nothing.
					GameCenterBinding.reportScore(UnityBuiltins.parseInt(TotalScore), "ITBHS" + freeVersionSuffix);
				}
				else if (CurrentGameMode == GMOldSchool)
				{
					GameCenterBinding.reportScore(UnityBuiltins.parseInt(TotalScore), "OSHS" + freeVersionSuffix);
				}
			}

			if (isAndroidVersion && Application.internetReachability != NetworkReachability.NotReachable)
			{
				if (ScoreSubmitAuto != 0)
				{
					// Only the score is passed; the other three arguments are empty strings.
					HighScoresScript.SaveGlobalHighScore(string.Empty, string.Empty, TotalScore.ToString(), string.Empty);
				}
			}

			StartCoroutine(showGameOver());
			playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
			// Gives the cheer and the game-over screen a second before the coroutine ends.
			yield return new WaitForSeconds(1);
		}
	}
}
