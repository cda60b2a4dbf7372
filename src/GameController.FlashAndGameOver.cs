/*
 * Gameplay messaging and end-of-game handling for the controller, most of it Unity coroutines that
 * write a sequence of lines to the scoreboard through displayStaticMessage. Each message coroutine
 * keeps a local messageStep counter, shows the line for the current step, advances and wraps it,
 * then waits. It stops when a shared flag (gameInBonus, flashingMessage or gameIsPaused) is
 * cleared elsewhere, so the caller decides when it ends. gameIsOver stops play, records scores and
 * starts showGameOver. findDirectionMarker and getDirectionForBall turn a drag on the screen into
 * world start and end points for a thrown ball, and getNextBall hands out balls from a small pool.
 */
using Boo.Lang;
using Boo.Lang.Runtime;

using System;
using System.Collections;

using UnityEngine;

using UnityScript;
using UnityScript.Lang;

public partial class GameController : MonoBehaviour
{
	public virtual void facebookSendScoreForMultiplayer()
	{
		// With no network the post dialog is never opened and the player sees a connection message
		// instead, but MenuButtonPressed below is still cleared on both paths.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			enableMessageGroupFields(true, false, false);
			StartCoroutine_Auto(slideMessageGroup("forward", false));
			setupMessageGroup("Cannot connect to", "the internet.", string.Empty, string.Empty, string.Empty, string.Empty, "Connect Status", string.Empty, (Texture) null);
		}
		else
		{
			if (!(FacebookBinding.isLoggedIn()))
			{
				FacebookBinding.login();
			}

			// postStatus is reset before the dialog opens and before facebookListenForPostResponse
			// starts, so a status left over from an earlier post is not picked up.
			SocialNetworkingEventListener.postStatus = 0;
			// The three texts are chosen this way: a win with exactly one winner is a sole
			// victory, a win with more than one winner is a tie, and any other case, including a
			// loss, posts the score instead.
			if (iWon && totalPlayersWon == 1)
			{
				FacebookBinding.showPostMessageDialogWithOptions(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("I just beat ", multiplayerNames), " at multiplayer Arcade Alley Hoops"), freeVersionWord), "!"), RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://itunes.apple.com/us"+"/app/id", AppStoreOrAndroidMarketID), "?mt=8"), RuntimeServices.op_Addition("Arcade Alley Hoops", freeVersionWord), "http://games.example/ArcadeAlleyHoopsLogoForFacebook.png", RuntimeServices.op_Addition(RuntimeServices.op_Addition("Have you tried Arcade Alley Hoops", freeVersionWord), "?"));
			}
			else if (iWon && totalPlayersWon > 1)
			{
				FacebookBinding.showPostMessageDialogWithOptions(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(multiplayerNames, " just tied at multiplayer Arcade Alley Hoops"), freeVersionWord), "!"), RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://itunes.apple.com/us"+"/app/id", AppStoreOrAndroidMarketID), "?mt=8"), RuntimeServices.op_Addition("Arcade Alley Hoops", freeVersionWord), "http://games.example/ArcadeAlleyHoopsLogoForFacebook.png", RuntimeServices.op_Addition(RuntimeServices.op_Addition("Have you tried Arcade Alley Hoops", freeVersionWord), "?"));
			}
			else
			{
				FacebookBinding.showPostMessageDialogWithOptions(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("I just scored ", TotalScore), " at Arcade Alley Hoops"), freeVersionWord), "!"), RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://itunes.apple.com/us"+"/app/id", AppStoreOrAndroidMarketID), "?mt=8"), RuntimeServices.op_Addition("Arcade Alley Hoops", freeVersionWord), "http://games.example/ArcadeAlleyHoopsLogoForFacebook.png", RuntimeServices.op_Addition(RuntimeServices.op_Addition("Have you tried Arcade Alley Hoops", freeVersionWord), "?"));
			}

			// Started after the dialog call on every online path, whichever post text was chosen.
			StartCoroutine_Auto(facebookListenForPostResponse());
		}

		MenuButtonPressed = false;
	}

	//============================
	// Control background buttons.
	//============================
	public virtual void fadeBackground(GUITexture backgroundToFade, bool FadeOut)
	{
		// The component is looked up by its type name as a string and cast, so the background
		// texture needs a FadeIt component attached.
		FadeIt FadeBackgroundScript = (FadeIt) backgroundToFade.GetComponent("FadeIt");

		FadeBackgroundScript.startFade(FadeOut, "GUITexture");
	}

	//=============================================================
	// See if there is a direction marker in ball's direction path.
	//=============================================================
	public virtual Vector3 findDirectionMarker(string myDir)
	{
		RaycastHit myHit = default;
		// The screen-space drag runs from ballStartMosPos to ballEndMosPos. The direction is taken
		// as start minus end and normalized, so each step below moves one pixel along the drag
		// line.
		Vector3 directionNormal = ballStartMosPos - ballEndMosPos;
		Vector2 startPosition = ballStartMosPos;
		bool foundMaxPosition = false;
		Vector3 markerPosition = new Vector3();
		// Only z of this value matters later; x and y are overwritten with each probe point before
		// a ray is cast.
		Vector3 maxMosPosition = mainCamera.WorldToScreenPoint(startPosition);
		float maxTimeToCheck = 0;
		float checkMaxDirectionY = default;
		directionNormal = directionNormal.normalized;

		if (myDir == "forward")
		{
			// Forward walks from the drag's end point toward the screen y of the far marker, so
			// the direction is flipped to point from start to end.
			directionNormal *= -1;
			checkMaxDirectionY = mainCamera.WorldToScreenPoint(maxDirectionMarker.position).y - 10;

			// If the end point is already at or past the threshold, it is pulled back 10 pixels
			// below it so the walk still has distance to cover before it crosses.
			startPosition = ballEndMosPos;
			if (!(startPosition.y <= checkMaxDirectionY))
				startPosition.y = checkMaxDirectionY - 10;
			// The walk moves at most 3000 one-pixel steps. It stops early when y reaches the
			// threshold, which counts as found, or when x leaves the alley bounds, which counts as
			// not found. A start point already outside the alley skips the loop and goes to the
			// fallback below.
			while ((!(startPosition.x <= minXAlleyPosition)) && (!(startPosition.x >= maxXAlleyPosition)) && (!(startPosition.y >= checkMaxDirectionY)) && (maxTimeToCheck < 3000))
			{
				startPosition += (Vector2) directionNormal;
				maxTimeToCheck += 1;
				if (!(startPosition.y < checkMaxDirectionY))
				{
					foundMaxPosition = true;
					break;
				}
				else if ((startPosition.x < minXAlleyPosition) || (startPosition.x > maxXAlleyPosition))
				{
					break;
				}
			}
		}
		else
		{
			// Back mirrors forward: it walks from the drag's start point away from the end, down
			// to 10 pixels above the near marker's screen y. A start below that line is first
			// lifted 10 pixels above it.
			checkMaxDirectionY = mainCamera.WorldToScreenPoint(minDirectionMarker.position).y + 10;

			if (!(startPosition.y >= checkMaxDirectionY))
				startPosition.y = checkMaxDirectionY + 10;
			while ((!(startPosition.x <= minXAlleyPosition)) && (!(startPosition.x >= maxXAlleyPosition)) && (!(startPosition.y <= checkMaxDirectionY)) && (maxTimeToCheck < 3000))
			{
				startPosition += (Vector2) directionNormal;
				maxTimeToCheck += 1;
				if (!(startPosition.y > checkMaxDirectionY))
				{
					foundMaxPosition = true;
					break;
				}
				else if ((startPosition.x < minXAlleyPosition) || (startPosition.x > maxXAlleyPosition))
				{
					break;
				}
			}
		}

		bool checkingMaxMosPosition = false;
		Vector3 hitPos = default;
		if (foundMaxPosition)
		{
			// After the threshold line is crossed, the walk goes on for up to 1000 more pixels. At
			// each pixel a ray is cast from that screen point, and the first collider tagged
			// DirectionMarker gives the result.
			for (int i = 0; i < 1000; i++)
			{
				startPosition += (Vector2) directionNormal;
				if (myDir == "forward")
					checkMaxDirectionY = mainCamera.WorldToScreenPoint(maxDirectionMarker.position).y + 5;
				else
					checkMaxDirectionY = mainCamera.WorldToScreenPoint(maxDirectionMarker.position).y - 5;
				if ((startPosition.x < minXAlleyPosition) || (startPosition.x > maxXAlleyPosition))
				{
					break;
				}
				maxMosPosition.x = startPosition.x;
				maxMosPosition.y = startPosition.y;
				maxMosPosition.z = 0;
				// Rays are cast 100 world units deep. All hits are checked, so a nearer untagged
				// collider does not block a marker behind it.
				RaycastHit[] hits = Physics.RaycastAll(mainCamera.ScreenPointToRay(maxMosPosition), 100);
				for (int counter = 0; counter < hits.Length; counter++)
				{
					myHit = hits[counter];
					if (myHit.collider.tag == "DirectionMarker")
					{
						hitPos = myHit.transform.position;
						// The hit marker's x is clamped between the min and max marker x values.
						// For example, with markers at x -2 and 2, a hit at 3.5 returns x 2.
						if (!(hitPos.x >= minDirectionMarker.position.x))
							hitPos.x = minDirectionMarker.position.x;
						if (!(hitPos.x <= maxDirectionMarker.position.x))
							hitPos.x = maxDirectionMarker.position.x;
						checkingMaxMosPosition = true;
						break;
					}
				}

				if (checkingMaxMosPosition)
				{
					markerPosition = hitPos;
					break;
				}
			}
		}

		// Fallback when no marker was hit: forward uses the far marker and back uses the near
		// marker. If the walk left the alley on the left (forward) or the right (back), x is taken
		// from the other marker instead.
		if (!checkingMaxMosPosition)
		{
			if (myDir == "forward")
			{
				markerPosition = maxDirectionMarker.position;
				if (!(startPosition.x >= minXAlleyPosition))
					markerPosition.x = minDirectionMarker.position.x;
			}
			else
			{
				markerPosition = minDirectionMarker.position;
				if (!(startPosition.x <= maxXAlleyPosition))
					markerPosition.x = maxDirectionMarker.position.x;
			}
		}

		return markerPosition;
	}

	//===============================================================
	// Start and stop particle emitter at the top of the backboards.
	//===============================================================
	public virtual void fireTopEmitter(bool fire, string emitterType)
	{
		// The material is swapped only when the requested type differs from topEmitterType. An
		// emitterType other than "tickets" or "confetti" keeps the current material but still
		// turns emission on.
		if (fire)
		{
			if (topEmitterType != emitterType)
			{
				if ((emitterType == "tickets"))
				{
					// Both cases use materials from hoop 1. The texture offset picks which part of
					// the shared texture the particles show.
					topEmitterMaterial.material = hoopScriptArray[1].materialCutout;
					topEmitterMaterial.material.mainTextureOffset = new Vector2(0.75f, 0);
				}
				else if ((emitterType == "confetti"))
				{
					topEmitterMaterial.material = hoopScriptArray[1].materialNormal;
					topEmitterMaterial.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
				}
			}

			topEmitter.particleEmitter.emit = true;
		}
		else
			topEmitter.particleEmitter.emit = false;
	}

	//=====================
	// Flash a game message.
	//=====================
	public virtual IEnumerator flashMessage(string message, float totalFlashTime, Color messageColor)
	{
		// Odd steps show the message and even steps blank it, one step every 0.5 s. For example,
		// totalFlashTime 2 gives message, blank, message, blank, and then the steady message
		// below.
		float messageStep = 1;

		scoreboardScript.pauseCurrentMessage();
		// Flashing also stops once timeLeft drops to 1 or less, so the message does not blink over
		// the final second.
		while ((!(totalFlashTime <= 0)) && (timeLeft > 1))
		{
			if (messageStep == 1)
				displayStaticMessage(true, message, messageColor, false, 0);
			if (messageStep == 2)
				displayStaticMessage(true, string.Empty, messageColor, false, 0);

			messageStep += 1;
			if (messageStep == 3)
				messageStep = 1;

			yield return new WaitForSeconds(0.5f);
			totalFlashTime -= 0.5f;
		}

		// Whichever way the loop ends, the message is left on screen steadily.
		displayStaticMessage(true, message, messageColor, false, 0);
	}

	//============================
	// Flash Paused message.
	//============================
	public virtual IEnumerator flashGamePaused()
	{
		float messageStep = 1;

		// The scoreboard's current message is paused while this runs and resumed after unpause,
		// unless the game is restarting, when it would be replaced anyway.
		scoreboardScript.pauseCurrentMessage();
		// Runs as long as gameIsPaused is true, toggling every 0.6 s. Unpausing elsewhere ends it
		// on the next tick.
		while (gameIsPaused)
		{
			if (messageStep == 1)
				displayStaticMessage(false, "GAME PAUSED", Color.yellow, false, 0);
			if (messageStep == 2)
				displayStaticMessage(false, string.Empty, Color.red, false, 0);

			messageStep += 1;
			if (messageStep == 3)
				messageStep = 1;

			yield return new WaitForSeconds(0.6f);
		}

		if (!restartingGame)
			scoreboardScript.resumeCurrentMessage();
	}

	//===============================
	// Flash keyboard getting ready.
	//===============================
	public virtual IEnumerator flashRetrievingKeyboard()
	{
		displayStaticMessage(true, "ACQUIRING KEYBOARD", Color.yellow, false, 0);
		// Holds the prompt for a fixed 5 seconds, then puts back GAME OVER whether or not the
		// keyboard appeared.
		yield return new WaitForSeconds(5);
		displayStaticMessage(true, "GAME OVER", Color.white, false, 0);
	}

	//===============================
	// Flash spell-shot bonus points.
	//===============================
	public virtual IEnumerator flashSpellShotBonus(float bonusAmt)
	{
		float messageStep = 1;
		float totalSteps = 0;

		scoreboardScript.pauseCurrentMessage();
		// totalSteps counts 0, 1 and 2 before reaching 2.1, so three 0.25 s ticks run: bonus,
		// blank, bonus. The bonus text is then left showing.
		while (totalSteps < 2.1f)
		{
			if (messageStep == 1)
				displayStaticMessage(true, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, bonusAmt), " "), "BONUS PTS!"), Color.green, false, 0);
			if (messageStep == 2)
				displayStaticMessage(true, string.Empty, Color.green, false, 0);

			messageStep += 1;
			if (messageStep == 3)
				messageStep = 1;

			yield return new WaitForSeconds(0.25f);
			totalSteps += 1;
		}

		displayStaticMessage(true, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, bonusAmt), " "), "BONUS PTS!"), Color.green, false, 0);
	}

	//=========================
	//Flash moving target bonus message.
	//==========================
	public virtual IEnumerator flashMovingTargetBonusMessage()
	{
		float messageStep = 1;
		Color newColor = getRGBColor(188, 140, 191);

		// The sequence cycles through six lines, 0.8 s each, with one extra second after the last
		// line. It stops when gameInBonus is cleared. While paused it keeps waiting but does not
		// advance.
		while (gameInBonus)
		{
			if (!gameIsPaused)
			{
				if (messageStep == 1)
					displayStaticMessage(true, "MOVING TARGET!", newColor, false, 0);
				if (messageStep == 2)
					displayStaticMessage(true, "YOU HAVE", newColor, false, 0);
				// The seconds figure is read from bonusTimeMovingTarget on each cycle, so a change
				// to that field shows up the next time this line is reached.
				if (messageStep == 3)
					displayStaticMessage(true, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, bonusTimeMovingTarget), " "), "SECONDS TO"), newColor, false, 0);
				if (messageStep == 4)
					displayStaticMessage(true, "HIT AS MANY", newColor, false, 0);
				if (messageStep == 5)
					displayStaticMessage(true, "TARGETS AS YOU", newColor, false, 0);
				if (messageStep == 6)
					displayStaticMessage(true, "CAN", newColor, false, 0);

				messageStep += 1;
				if (messageStep == 7)
				{
					yield return new WaitForSeconds(1);
					messageStep = 1;
				}
			}

			yield return new WaitForSeconds(0.8f);
		}
	}

	//==========================
	// Flash bonus for gameplay.
	//==========================
	public virtual IEnumerator flashBonusMessage(bool flashIt)
	{
		float messageStep = 1;

		// Setting the shared flagging field here means any other running coroutine that loops on
		// flashingMessage keeps going too. Clearing it stops all of them.
		flashingMessage = true;
		while (flashingMessage)
		{
			if (!gameIsPaused)
			{
				if (gameStarted)
				{
					// During play, flipMessage chooses between two scripts. After a script's last
					// line and a one-second pause, the flag is flipped so the other script plays
					// next. The field is shared, so the next coroutine to start picks up where
					// this one left it.
					if (flipMessage)
					{
						if (messageStep == 1)
							displayStaticMessage(false, "THERE ARE 4", Color.white, false, 0);
						if (messageStep == 2)
							displayStaticMessage(false, "DIFFERENT", Color.white, false, 0);
						if (messageStep == 3)
							displayStaticMessage(false, "BONUSES IN ALL", Color.white, false, 0);

						messageStep += 1;
						if (messageStep == 4)
						{
							yield return new WaitForSeconds(1);

							messageStep = 1;
							flipMessage = !flipMessage;
						}
					}
					else
					{
						if (messageStep == 1)
							displayStaticMessage(false, "MAKE A BASKET", Color.white, false, 0);
						if (messageStep == 2)
							displayStaticMessage(false, "IN ALL 5 HOOPS", Color.white, false, 0);
						if (messageStep == 3)
							displayStaticMessage(false, "TO PUT YOURSELF", Color.white, false, 0);
						if (messageStep == 4)
							displayStaticMessage(false, "IN THE BONUS!", Color.white, false, 0);

						messageStep += 1;
						if (messageStep == 5)
						{
							yield return new WaitForSeconds(1);

							messageStep = 1;
							flipMessage = !flipMessage;
						}
					}
				}
				else
				{
					if (messageStep == 1)
						displayStaticMessage(false, "IN THE BONUS", Color.white, false, 0);
					if (messageStep == 2)
						displayStaticMessage(false, "MAKE A BASKET", Color.white, false, 0);
					if (messageStep == 3)
						displayStaticMessage(false, "IN ALL 5 HOOPS", Color.white, false, 0);
					if (messageStep == 4)
						displayStaticMessage(false, "TO PUT YOURSELF", Color.white, false, 0);
					if (messageStep == 5)
						displayStaticMessage(false, "IN THE BONUS!", Color.white, false, 0);
					// Before the game starts, the sixth step prompts for a tap and is held for 2 s
					// plus the usual 0.8 s before the cycle starts over.
					if (messageStep == 6)
					{
						displayStaticMessage(false, "TAP TO START", Color.white, false, 0);
						yield return new WaitForSeconds(2);
					}

					messageStep += 1;
					if (messageStep == 7)
						messageStep = 1;
				}
			}

			yield return new WaitForSeconds(0.8f);
		}
	}

	//=================================
	// Flash old school mode messages.
	//=================================
	public virtual IEnumerator flashOldSchoolMessage(bool flashIt)
	{
		float messageStep = 1;

		flashingMessage = true;
		while (flashingMessage)
		{
			if (!gameIsPaused)
			{
				if (gameStarted)
				{
					if (flipMessage)
					{
						if (messageStep == 1)
							displayStaticMessage(false, "R U OLD SCHOOL?", Color.white, false, 0);
						// The seconds figure comes from totalGameTimeOldSchool when the line is
						// built.
						if (messageStep == 2)
							displayStaticMessage(false, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("YOU HAVE", " "), totalGameTimeOldSchool), " "), "SECS"), Color.white, false, 0);
						if (messageStep == 3)
							displayStaticMessage(false, "TO RACK UP AS", Color.white, false, 0);
						if (messageStep == 4)
							displayStaticMessage(false, "MANY POINTS AS", Color.white, false, 0);
						if (messageStep == 5)
							displayStaticMessage(false, "AS YOU CAN!", Color.white, false, 0);

						messageStep += 1;
						if (messageStep == 6)
						{
							yield return new WaitForSeconds(1);

							messageStep = 1;
							flipMessage = !flipMessage;
						}
					}
					else
					{
						if (messageStep == 1)
							displayStaticMessage(false, "POINTS ARE DOUBLED", Color.white, false, 0);
						if (messageStep == 2)
							displayStaticMessage(false, "WHEN THE HOOPS", Color.white, false, 0);
						if (messageStep == 3)
							displayStaticMessage(false, "ARE MOVING", Color.white, false, 0);

						messageStep += 1;
						if (messageStep == 4)
						{
							yield return new WaitForSeconds(1);

							messageStep = 1;
							flipMessage = !flipMessage;
						}
					}
				}
				else
				{
					if (messageStep == 1)
						displayStaticMessage(false, "OLD SCHOOL HOOPS", Color.white, false, 0);
					if (messageStep == 2)
						displayStaticMessage(false, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("YOU HAVE", " "), totalGameTimeOldSchool), " "), "SECS"), Color.white, false, 0);
					if (messageStep == 3)
						displayStaticMessage(false, "TO RACK UP AS", Color.white, false, 0);
					if (messageStep == 4)
						displayStaticMessage(false, "MANY POINTS AS", Color.white, false, 0);
					if (messageStep == 5)
						displayStaticMessage(false, "AS YOU CAN!", Color.white, false, 0);
					// Inside this branch gameStarted is already false, so the tap prompt shows on
					// every pre-start cycle and is held for an extra 2 s.
					if ((messageStep == 6) && !(gameStarted))
					{
						displayStaticMessage(false, "TAP TO START", Color.white, false, 0);
						yield return new WaitForSeconds(2);
					}

					messageStep += 1;
					if (messageStep == 7)
						messageStep = 1;
				}
			}

			yield return new WaitForSeconds(0.8f);
		}
	}

	//===================================
	// Flash 3 point shootout messages.
	//===================================
	public virtual IEnumerator flash3PTShootoutMessage(bool flashIt, string stationNo)
	{
		float messageStep = 1;

		flashingMessage = true;
		while (flashingMessage)
		{
			if (!gameIsPaused)
			{
				if (!(gameStarted))
				{
					if (messageStep == 1)
						displayStaticMessage(false, "3 PT SHOOTOUT", Color.white, false, 0);
					if (messageStep == 2)
						displayStaticMessage(false, "YOU GET 5 SHOTS", Color.white, false, 0);
					if (messageStep == 3)
						displayStaticMessage(false, "AT EACH HOOP", Color.white, false, 0);
					if (messageStep == 4)
						displayStaticMessage(false, "THE 5TH SHOT", Color.white, false, 0);
					if (messageStep == 5)
						displayStaticMessage(false, "(THE MONEY BALL)", Color.white, false, 0);
					if (messageStep == 6)
						displayStaticMessage(false, "IS WORTH 2 PTS", Color.white, false, 0);
					if ((messageStep == 7) && !(gameStarted))
					{
						displayStaticMessage(false, "TAP TO START", Color.white, false, 0);
						yield return new WaitForSeconds(2);
					}

					messageStep += 1;
					if (messageStep == 8)
						messageStep = 1;
				}
				else
				{
					// During play only two lines are shown. Step 3 draws nothing new, so the
					// station line stays up for a second tick before the wrap at 4.
					if (messageStep == 1)
						displayStaticMessage(false, "YOU ARE AT", Color.white, false, 0);
					if (messageStep == 2)
						displayStaticMessage(false, RuntimeServices.op_Addition(RuntimeServices.op_Addition("STATION", " "), stationNo), Color.white, false, 0);

					messageStep += 1;
					if (messageStep == 4)
						messageStep = 1;
				}
			}

			yield return new WaitForSeconds(0.8f);
		}
	}

	//=============================
	// Flash double bonus for gameplay.
	//=============================
	public virtual IEnumerator flashDoubleBonusMessage()
	{
		float messageStep = 1;
		Color newColor = getRGBColor(247, 148, 29);

		// Five lines, 0.8 s each, cycle while the bonus lasts. The last line reads
		// bonusTimeBombsAway when it is shown.
		while (gameInBonus)
		{
			if (!gameIsPaused)
			{
				if (messageStep == 1)
					displayStaticMessage(true, "DOUBLE BONUS!", newColor, false, 0);
				if (messageStep == 2)
					displayStaticMessage(true, "SHOOT FAST!", newColor, false, 0);
				if (messageStep == 3)
					displayStaticMessage(true, "POINTS ARE", newColor, false, 0);
				if (messageStep == 4)
					displayStaticMessage(true, "DOUBLED FOR", newColor, false, 0);
				if (messageStep == 5)
					displayStaticMessage(true, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, bonusTimeBombsAway), " "), "SECONDS"), newColor, false, 0);

				messageStep += 1;
				if (messageStep == 6)
					messageStep = 1;
			}

			yield return new WaitForSeconds(0.8f);
		}
	}

	//===================================
	// Flash spell-shot bonus for gameplay.
	//===================================
	public virtual IEnumerator flashSpellShotBonusMessage()
	{
		float messageStep = 1;
		Color newColor = getRGBColor(198, 156, 109);

		while (gameInBonus)
		{
			if (!gameIsPaused)
			{
				if (messageStep == 1)
					displayStaticMessage(true, "SPELL SHOT!", newColor, false, 0);
				// Uses the first three entries of spellShotLetterArray, so that array needs at
				// least three elements while this bonus runs.
				if (messageStep == 2)
					displayStaticMessage(true, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SPELL", " "), spellShotLetterArray[0]), "-"), spellShotLetterArray[1]), "-"), spellShotLetterArray[2]), newColor, false, 0);
				if (messageStep == 3)
					displayStaticMessage(true, "IN ORDER", newColor, false, 0);
				if (messageStep == 4)
					displayStaticMessage(true, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("FOR", " "), spellShotCompletedBonus), " PTS"), newColor, false, 0);

				messageStep += 1;
				if (messageStep == 5)
					messageStep = 1;
			}

			yield return new WaitForSeconds(0.8f);
		}
	}

	//===============================================
	// Turn the machine lights on or off.
	//===============================================
	public virtual void flashMachine(bool on)
	{
		// Both branches set the machine's on state before the lights, so the lighting script gets
		// a matching state and light setting.
		if (on)
		{
			machineLightingScript.setmachineIsOn(true);
			machineLightingScript.setAllLights(true);
		}
		else
		{
			machineLightingScript.setmachineIsOn(false);
			machineLightingScript.setAllLights(false);
		}
	}

	//===============================================
	// Flash rainbow bonus for gameplay.
	//===============================================
	public virtual IEnumerator flashRainbowBonusMessage()
	{
		float messageStep = 1;
		Color newColor = getRGBColor(255, 255, 0);

		// Seven lines cycle while the bonus lasts. bonusTimeRainbow and rainbowCompletedBonus are
		// read each time their line is built.
		while (gameInBonus)
		{
			if (!gameIsPaused)
			{
				if (messageStep == 1)
					displayStaticMessage(true, "RAINBOW JUMPERS!", newColor, false, 0);
				if (messageStep == 2)
					displayStaticMessage(true, "YOU HAVE", newColor, false, 0);
				if (messageStep == 3)
					displayStaticMessage(true, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, bonusTimeRainbow), " "), "SECONDS TO"), newColor, false, 0);
				if (messageStep == 4)
					displayStaticMessage(true, "LIGHT UP THE", newColor, false, 0);
				if (messageStep == 5)
					displayStaticMessage(true, "BASKETS FROM", newColor, false, 0);
				if (messageStep == 6)
					displayStaticMessage(true, "LEFT TO RIGHT", newColor, false, 0);
				if (messageStep == 7)
					displayStaticMessage(true, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("FOR", " "), rainbowCompletedBonus), " PTS"), newColor, false, 0);

				messageStep += 1;
				if (messageStep == 8)
					messageStep = 1;
			}

			yield return new WaitForSeconds(0.8f);
		}
	}

	//================================
	// Flash the machine lights.
	//================================
	public virtual IEnumerator flashLights(bool leaveLightOn)
	{
		float totalSteps = 0;
		bool showLight = false;

		flashingLights = true;

		// The first toggle comes after a 0.5 s wait. Lit and dark phases then swap relative to
		// showDarkBackground until flashingLights is cleared elsewhere.
		while (flashingLights)
		{
			yield return new WaitForSeconds(0.5f);
			if (showLight)
				machineDarkenBackground.renderer.enabled = !showDarkBackground;
			else
				machineDarkenBackground.renderer.enabled = showDarkBackground;

			showLight = !showLight;
			totalSteps += 1;
		}

		// The final state depends only on leaveLightOn, not on which phase the flashing stopped
		// in.
		if (leaveLightOn)
			machineDarkenBackground.renderer.enabled = showDarkBackground;
		else
			machineDarkenBackground.renderer.enabled = !showDarkBackground;
	}

	//=========================
	// Get game's sound FX level.
	//=========================
	public virtual float getSoundFXVolume()
	{
		return SoundFXVolume;
	}

	//=========================
	// Game is over.
	//=========================
	public virtual IEnumerator gameIsOver(bool gameIsPaused, bool hidePauseButton)
	{
		GameOverNameEntry.font.material.color = Color.black;

		if (hidePauseButton)
			GamePauseButton.enabled = false;

		setBackgroundAlpha(DarkBackground, 0.35f);
		DarkBackground.enabled = true;
		gameOver = true;
		if (!gameIsPaused)
		{
			// gameOverAudioHasBeenPlayed keeps the game-over sound from playing a second time if
			// this runs again.
			if (!gameOverAudioHasBeenPlayed)
			{
				gameOverAudioHasBeenPlayed = true;
				playAudioClip(gameOverAudio, Vector3.zero, SoundFXVolume, false);
			}

			// The wait runs while maxTimeToWait is above -1, which means at most six one-second
			// ticks (5 down to 0). It ends sooner once every ball in flight is completed (ballCtr
			// equals ballsCompleted).
			float maxTimeToWait = 5;
			while ((!(maxTimeToWait <= -1)) && (ballCtr != ballsCompleted))
			{
				yield return new WaitForSeconds(1);
				maxTimeToWait -= 1;
			}
		}

		// Play is stopped only after the wait, so balls already in the air can still finish and
		// score.
		gameStarted = false;
		draggingBall = false;
		if (isPlayingBonusAudio)
		{
			bonusSoundAudioSource.Pause();
			isPlayingBonusAudio = false;
		}

		gameInBonus = false;
		displayStaticMessage(true, "GAME OVER", Color.white, false, 0.8f);

		if (!gameIsPaused)
		{
			// checkForLocalHighScore sets isALocalHighScore, which is read on the next line, so
			// the two calls must stay in this order.
			HighScoresScript.checkForLocalHighScore(CurrentGameMode.ToString(), TotalScore);
			if (HighScoresScript.isALocalHighScore)
			{
				string myDate = null;
				myDate = DateTime.Now.ToString();

				HighScoresScript.SaveLocalScore(PlayerName, (int) TotalScore, CurrentGameMode.ToString(), myDate);
				GameOverHighScoreMessageLocal.text = "New Local High Score!";
			}
			else
			{
				string lowestScore = HighScoresScript.GetLowestLocalHighScore(CurrentGameMode.ToString());
				GameOverHighScoreMessageLocal.text = "Lowest local score: " + lowestScore;
			}

			// Only the two listed modes report to Game Center. Each one appends freeVersionSuffix
			// to its board id.
			if (gameCenterIsAvailable)
			{
				if (CurrentGameMode == GMInTheBonus)
					GameCenterBinding.reportScore(UnityBuiltins.parseInt(TotalScore), "ITBHS" + freeVersionSuffix);
				else if (CurrentGameMode == GMOldSchool)
					GameCenterBinding.reportScore(UnityBuiltins.parseInt(TotalScore), "OSHS" + freeVersionSuffix);
			}

			if (isAndroidVersion)
			{
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					// Global submission happens only on Android, only when online and only when
					// ScoreSubmitAuto is nonzero. The name and other fields are passed empty.
					if (ScoreSubmitAuto != 0)
					{
						HighScoresScript.SaveGlobalHighScore(string.Empty, string.Empty, TotalScore.ToString(), string.Empty);
					}
				}
			}

			StartCoroutine_Auto(showGameOver());
			playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
			yield return new WaitForSeconds(1);
		}
	}

	//====================================
	// Lay out the game-over screen and count the tickets.
	//====================================
	public virtual IEnumerator showGameOver()
	{
		// The game-over work is done by ShowGameOverGenerator and runs step by step as the
		// returned enumerator is iterated, usually by StartCoroutine.
		return new ShowGameOverGenerator(this).GetEnumerator();
	}

	//====================================
	// Clean up messaging for gameplay.
	//====================================
	public virtual IEnumerator gameNoLongerInBonus()
	{
		// As with showGameOver, the work runs lazily inside GameNoLongerInBonusGenerator as the
		// enumerator is iterated.
		return new GameNoLongerInBonusGenerator(this).GetEnumerator();
	}

	//=========================================
	// Read all achievements and return values.
	//=========================================
	public virtual string getAchievements()
	{
		string achievementNames = null;
		string earnedFlags = null;
		string spacedDescriptions = null;
		string descriptions = null;
		string achievementPoints = null;

		achievementNames = "";
		earnedFlags = "";
		spacedDescriptions = "";
		descriptions = "";
		achievementPoints = "";
		// Achievements are numbered 1 through totalAchievements, so index 0 of achievements is
		// never read. On Android the social one is left out of every list.
		for (int ctr = 1; ctr <= totalAchievements; ctr++)
		{
			if ((ctr == achievementSocialButterfly) && isAndroidVersion)
				continue;

			string[] achievementArray = null;
			achievementArray = AchievementControlScript.getAchievementInfo(ctr);

			// Each list entry ends with "~". From the info array, index 0 is the name, 4 the
			// points, 2 the text shown once earned and 1 the text shown before that.
			achievementNames = achievementNames + achievementArray[0] + "~";
			achievementPoints = achievementPoints + achievementArray[4] + "~";
			if (achievements[ctr]!=0)
			{
				spacedDescriptions = spacedDescriptions + achievementArray[2] + "~";
				descriptions = descriptions + achievementArray[2] + "~";
				earnedFlags = earnedFlags + "1~";
			}
			else
			{
				spacedDescriptions = spacedDescriptions + achievementArray[1] + "~";
				descriptions = descriptions + achievementArray[1] + "~";
				earnedFlags = earnedFlags + "0~";
			}

			// Only the spaced list gets a blank-line break after each entry, for display;
			// descriptions keeps the same texts without it.
			spacedDescriptions = spacedDescriptions + "\r\n\r\n";
		}

		// Five lists joined by ";" in this order: names, points, spaced descriptions, earned
		// flags, plain descriptions. For example, two achievements with only the first earned give
		// flags "1~0~".
		return achievementNames+";"+achievementPoints+";"+spacedDescriptions+";"+earnedFlags+";"+descriptions;
	}

	//==================================================================
	// Get the direction of the ball by looking for direction markers.
	//==================================================================
	public virtual void getDirectionForBall()
	{
		Vector3 forwardHitPos = new Vector3();
		Vector3 backHitPos = new Vector3();

		// Both probes read the same drag positions, so they can run in either order.
		forwardHitPos = findDirectionMarker("forward");
		backHitPos = findDirectionMarker("back");

		// A probe that returns Vector3.zero leaves the previous ball end or start position in
		// place.
		if (forwardHitPos != Vector3.zero)
			ballEndPos = forwardHitPos;

		if (backHitPos != Vector3.zero)
			ballStartPos = backHitPos;
	}

	//========================================
	// Get the next available ball to drag.
	//========================================
	public virtual Transform getNextBall()
	{
		// Balls 1 through 6 are handed out round robin, starting one past the last ball given. For
		// example, nextBallCtr 6 becomes 7 and wraps to 1.
		nextBallCtr += 1;
		if (!(nextBallCtr < 7))
			nextBallCtr = 1;

		int loopCtr = 1;
		Transform myBall = null;
		while (loopCtr < 7)
		{
			// The first available ball is marked taken and made visible before it is returned, so
			// the same call cannot hand it out twice.
			if (ballScriptArray[(int) nextBallCtr].ballIsAvailable)
			{
				ballScriptArray[(int) nextBallCtr].ballIsAvailable = false;
				ballScriptArray[(int) nextBallCtr].ballTransform.renderer.enabled = true;
				myBall = ballScriptArray[(int) nextBallCtr].ballTransform;
				break;
			}

			nextBallCtr += 1;
			loopCtr += 1;
			if (!(nextBallCtr < 7))
				nextBallCtr = 1;
		}

		// If all six slots are busy, loopCtr reaches 7 and ball 0 is returned. That ball is not
		// marked taken or made visible here.
		if (loopCtr == 7)
			myBall = ballScriptArray[0].ballTransform;

		return myBall;
	}
}
