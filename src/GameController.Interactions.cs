/*
 * Coroutines that each run one pass of touch checks against GUI textures and react to what was
 * hit: the main menu, the message dialog shown after a disconnect, and the game-over screen.
 * hitButton decides each hit, and buttonClicked animates the touched texture. Several fields are
 * shared across these passes: MenuButtonPressed marks a menu action in progress, DarkBackground
 * dims the screen behind dialogs and waits, and the showing flags decide which dialog's buttons
 * are live. The mode chosen on the main menu is stored in holdGameModeForMainMenu and later passed
 * to closeMainMenuAndStartGame. holdGameModeForDisconnect tells hideMessageGroup where to return.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class GameController : MonoBehaviour
{
	/// <summary>
	/// Handles one pass of main-menu touches. The mode, play, scores and buy buttons only react
	/// when no overlay message is up. The prize buttons and the message dialogs are checked after
	/// them, and some branches end the pass early with yield break.
	/// </summary>
	IEnumerator checkForInteractions()
	{
		bool checkingCredits;
		bool touchedCredits;
		bool touchedMainMenuButton;
		// In a paid build, a touch on the buy button only plays the basket and crowd sounds. The
		// free-build branch further down opens the store instead.
		if (!(isFreeVersion))
		{
			if (hitButton(MainMenuButtonBuy, false))
			{
				playAudioClip(twoPointBasketSound, Vector3.zero, SoundFXVolume, false);
				playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
			}
		}
		// While the free, news, credits, auto or holidays message is shown, none of the menu's own
		// buttons in this block are tested.
		if (!((isShowingFreeMessage || showingNews || showingCredits || showingAutoMessage || showingHappyHolidaysMessage)))
		{
			if (hitButton(MainMenuButtonOptions, false))
			{
				MenuButtonPressed = true;
				HoldCurrentGameMode = GMMainMenu;
				showOptions();
				StartCoroutine_Auto(buttonClicked(true, MainMenuButtonOptions));
			}
			// The three mode buttons act as a radio group: each one lights its own texture, dims
			// the other two and stores its mode constant. In a free Android build with timesLeft
			// at 0 or below, they only play the negative sound.
			if (hitButton(GameSelectionButtonOldSchool, false))
			{
				if ((isFreeVersion && isAndroidVersion) && !((timesLeft > 0)))
				{
					playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
				}
				else
				{
					StartCoroutine_Auto(buttonClicked(false, GameSelectionButtonOldSchool));
					GameSelectionButtonOldSchool.texture = GameSelectionOSOn;
					GameSelectionButtonInTheBonus.texture = GameSelectionITBOff;
					GameSelectionButtonThreePointShootout.texture = GameSelection3PtOff;
					holdGameModeForMainMenu = GMOldSchool;
				}
			}
			if (hitButton(GameSelectionButtonInTheBonus, false))
			{
				if ((isFreeVersion && isAndroidVersion) && !((timesLeft > 0)))
				{
					playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
				}
				else
				{
					StartCoroutine_Auto(buttonClicked(false, GameSelectionButtonInTheBonus));
					GameSelectionButtonOldSchool.texture = GameSelectionOSOff;
					GameSelectionButtonInTheBonus.texture = GameSelectionITBOn;
					GameSelectionButtonThreePointShootout.texture = GameSelection3PtOff;
					holdGameModeForMainMenu = GMInTheBonus;
				}
			}
			if (hitButton(GameSelectionButtonThreePointShootout, false))
			{
				if ((isFreeVersion && isAndroidVersion) && !((timesLeft > 0)))
				{
					playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
				}
				else
				{
					StartCoroutine_Auto(buttonClicked(false, GameSelectionButtonThreePointShootout));
					GameSelectionButtonOldSchool.texture = GameSelectionOSOff;
					GameSelectionButtonInTheBonus.texture = GameSelectionITBOff;
					GameSelectionButtonThreePointShootout.texture = GameSelection3PtOn;
					holdGameModeForMainMenu = GMThreePointShootout;
				}
			}
			// All three flags start true and turn false together under the same condition the mode
			// buttons use. The OR checks below therefore reduce to that one test: with timesLeft =
			// 0 on free Android, all three are false, and Play shows the no-more-plays message.
			bool canPlayOS;
			canPlayOS = true;
			bool canPlayITB;
			canPlayITB = true;
			bool canPlay3Pt;
			canPlay3Pt = true;
			if ((isFreeVersion && isAndroidVersion) && !((timesLeft > 0)))
			{
				canPlayOS = false;
				canPlayITB = false;
				canPlay3Pt = false;
			}
			// Play, Single and Multi are chained with else, so one pass starts at most one of
			// them.
			if (hitButton(MainMenuButtonPlay, false))
			{
				if ((canPlayOS || canPlayITB) || canPlay3Pt)
				{
					if (hitButton(MainMenuLastButtonCheck, true))
					{
						touchedMainMenuButton = false;
					}
					MainMenuButtonPlay.texture = MainMenuButtonPlayLit;
					MenuButtonPressed = true;
					StartCoroutine_Auto(buttonClicked(false, MainMenuButtonPlay));
					isMultiPlayerGame = false;
					StartCoroutine_Auto(closeMainMenuAndStartGame(holdGameModeForMainMenu, false));
					// After a 0.5 s wait the Play texture is restored, and yield break ends the
					// pass, so the scores, buy, prize and message checks are skipped.
					yield return new WaitForSeconds(0.5f);
					MainMenuButtonPlay.texture = MainMenuButtonPlayNormal;
					yield break;
				}
				else
				{
					playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
					StartCoroutine_Auto(showNoMorePlaysMessage());
				}
			}
			else
			{
				// Single starts a game the same way as Play but has no yield break. After its 0.5
				// s wait, the rest of the checks in this pass still run.
				if (hitButton(MainMenuButtonSingle, false))
				{
					if ((canPlayOS || canPlayITB) || canPlay3Pt)
					{
						MainMenuButtonSingle.texture = MainMenuButtonSingleLit;
						MenuButtonPressed = true;
						StartCoroutine_Auto(buttonClicked(false, MainMenuButtonSingle));
						isMultiPlayerGame = false;
						StartCoroutine_Auto(closeMainMenuAndStartGame(holdGameModeForMainMenu, false));
						yield return new WaitForSeconds(0.5f);
						MainMenuButtonSingle.texture = MainMenuButtonSingleNormal;
					}
					else
					{
						playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
						StartCoroutine_Auto(showNoMorePlaysMessage());
					}
				}
				else
				{
					// Multi sets isMultiPlayerGame, waits 0.3 s, then dims the background to alpha
					// 0.35. It shows the progress wheel for one second before starting the game,
					// so the game starts about 1.3 s after the touch.
					if (hitButton(MainMenuButtonMulti, false))
					{
						if ((canPlayOS || canPlayITB) || canPlay3Pt)
						{
							MainMenuButtonMulti.texture = MainMenuButtonMultiLit;
							MenuButtonPressed = true;
							StartCoroutine_Auto(buttonClicked(false, MainMenuButtonMulti));
							isMultiPlayerGame = true;
							yield return new WaitForSeconds(0.3f);
							MainMenuButtonMulti.texture = MainMenuButtonMultiNormal;
							setBackgroundAlpha(DarkBackground, 0.35f);
							DarkBackground.enabled = true;
							StartCoroutine_Auto(showProgressWheel(false, 2, 1));
							yield return new WaitForSeconds(1);
							stopProgressWheel(true);
							StartCoroutine_Auto(closeMainMenuAndStartGame(holdGameModeForMainMenu, false));
						}
						else
						{
							playAudioClip(negativeAudio, Vector3.zero, SoundFXVolume, false);
							StartCoroutine_Auto(showNoMorePlaysMessage());
						}
					}
				}
			}
			// The scores button opens a sub-panel. While that panel is displayed, its close,
			// trophy, global and local buttons are tested in place of the scores button.
			if (!(scoresButtonsAreDisplayed))
			{
				if (hitButton(MainMenuScoresButton, false))
				{
					MenuButtonPressed = true;
					StartCoroutine_Auto(buttonClicked(true, MainMenuScoresButton));
					showScoresButtons(true);
				}
			}
			else
			{
				if (hitButton(MainMenuScoresButtonClose, false))
				{
					MenuButtonPressed = true;
					StartCoroutine_Auto(buttonClicked(true, MainMenuScoresButtonClose));
					showScoresButtons(false);
				}
				// On Android, achievements go through showHighScores("achievements"); other builds
				// use the Game Center binding. A one-second wait with the progress wheel comes
				// before the call.
				if (hitButton(MainMenuButtonTrophy, false))
				{
					MenuButtonPressed = true;
					StartCoroutine_Auto(buttonClicked(true, MainMenuButtonTrophy));
					setBackgroundAlpha(DarkBackground, 0.35f);
					DarkBackground.enabled = true;
					StartCoroutine_Auto(showProgressWheel(false, 2, 1));
					yield return new WaitForSeconds(1);
					if (isAndroidVersion)
					{
						showHighScores("achievements");
					}
					else
					{
						GameCenterBinding.showAchievements();
					}
					stopProgressWheel(true);
					DarkBackground.enabled = false;
					MenuButtonPressed = false;
				}
				// Follows the same pattern as the trophy button, with the all-time leaderboard on
				// non-Android builds. It waits one more second after the wheel stops before
				// clearing MenuButtonPressed and the dim.
				if (hitButton(MainMenuButtonGlobalHS, false))
				{
					MenuButtonPressed = true;
					StartCoroutine_Auto(buttonClicked(true, MainMenuButtonGlobalHS));
					setBackgroundAlpha(DarkBackground, 0.35f);
					DarkBackground.enabled = true;
					StartCoroutine_Auto(showProgressWheel(true, 1.2f, 1));
					yield return new WaitForSeconds(1);
					if (isAndroidVersion)
					{
						showHighScores("global");
					}
					else
					{
						GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
					}
					stopProgressWheel(true);
					yield return new WaitForSeconds(1);
					MenuButtonPressed = false;
					DarkBackground.enabled = false;
				}
				// On non-Android builds, the high-score display is set to the in-the-bonus texture
				// before showLocalHighscores runs. The dim is removed after a 1.5 s wait.
				if (hitButton(MainMenuButtonLocalHS, false))
				{
					StartCoroutine_Auto(buttonClicked(true, MainMenuButtonLocalHS));
					MenuButtonPressed = true;
					setBackgroundAlpha(DarkBackground, 0.35f);
					DarkBackground.enabled = true;
					StartCoroutine_Auto(showProgressWheel(false, 2, 1));
					yield return new WaitForSeconds(1);
					if (isAndroidVersion)
					{
						showHighScores("local");
					}
					else
					{
						HighScoresButtonsDisplay.texture = HighScoresButtonDownInTheBonus;
						StartCoroutine_Auto(showLocalHighscores());
					}
					stopProgressWheel(true);
					yield return new WaitForSeconds(1.5f);
					DarkBackground.enabled = false;
				}
			}
			if (isFreeVersion)
			{
				if (hitButton(MainMenuButtonBuy, false))
				{
					StartCoroutine_Auto(buttonClicked(true, MainMenuButtonBuy));
					String[] buySplit;
					buySplit = null;
					// BuyAction is split on '|' and element 1 is opened. For example, "A|B" opens
					// B. A string with no '|' would make buySplit[1] throw
					// IndexOutOfRangeException.
					buySplit = BuyAction.Split('|');
					Application.OpenURL(buySplit[1]);
					if (hitButton(MainMenuLastButtonCheck, true))
					{
						touchedMainMenuButton = false;
					}
				}
			}
		}
		// The prize buttons are tested whatever dialog is showing. The purchased button passes 1
		// to showPrizes and the regular button passes 2. Both dim the screen to alpha 0.5, wait
		// 0.4 s before showing and 1 s after, then end the pass.
		if (hitButton(MainMenuButtonPurchasedPrizes, false))
		{
			MenuButtonPressed = true;
			checkingCredits = true;
			touchingScreen = false;
			StartCoroutine_Auto(buttonClicked(true, MainMenuButtonPrizes));
			setBackgroundAlpha(DarkBackground, 0.5f);
			DarkBackground.enabled = true;
			yield return new WaitForSeconds(0.4f);
			showPrizes(1);
			yield return new WaitForSeconds(1);
			DarkBackground.enabled = false;
			yield break;
		}
		else
		{
			if (hitButton(MainMenuButtonPrizes, false))
			{
				MenuButtonPressed = true;
				checkingCredits = true;
				touchingScreen = false;
				StartCoroutine_Auto(buttonClicked(true, MainMenuButtonPrizes));
				setBackgroundAlpha(DarkBackground, 0.5f);
				DarkBackground.enabled = true;
				yield return new WaitForSeconds(0.4f);
				showPrizes(2);
				yield return new WaitForSeconds(1);
				DarkBackground.enabled = false;
				yield break;
			}
			// The dialogs are handled in a fixed order with else: the auto message first, then the
			// holidays message, then news, credits and the free messages.
			if (showingAutoMessage)
			{
				if (hitButton(MessageCloseButton, false))
				{
					StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
					MenuButtonPressed = true;
					StartCoroutine_Auto(slideMessageGroup("back", false));
					enableMessageGroupFields(false, false, false);
					if (isAndroidVersion)
					{
						// With int arguments, Random.Range(1, 3) returns 1 or 2. So about half of
						// the closes queue a rate request when GameHasBeenRated is 0, and Android
						// builds for Amazon never do. The action uses the pipe-separated
						// "URL|address|0|0" form.
						if ((UnityEngine.Random.Range(1, 3) == 1) && (GameHasBeenRated == 0 && !(isForAmazon)))
						{
							MessageNewsTexture = MessageNewsTextureDefaultAndroid;
							MessageNewsAction = "URL|http://market.android.com/details?id=" + AppStoreOrAndroidMarketID + "|0|0";
							GameRateRequest = true;
						}
						else
						{
							// When no rate request is queued, the news slot falls back to the
							// more-stuff texture with an empty action.
							MessageNewsTexture = MessageNewsTextureMoreStuff;
							MessageNewsAction = string.Empty;
						}
					}
					else
					{
						if ((UnityEngine.Random.Range(1, 3) == 1) && GameHasBeenRated == 0)
						{
							MessageNewsTexture = MessageNewsTextureDefaultiOS;
							MessageNewsAction = "URL|http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=" + AppStoreOrAndroidMarketID + "&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8" + "|0|0";
							GameRateRequest = true;
						}
						else
						{
							MessageNewsTexture = MessageNewsTextureMoreStuff;
							MessageNewsAction = string.Empty;
						}
					}
					// Clearing this flag lets the main-menu block above respond again on the next
					// pass.
					showingAutoMessage = false;
					DarkBackground.enabled = false;
					MenuButtonPressed = false;
				}
			}
			else
			{
				if (showingHappyHolidaysMessage)
				{
					if (hitButton(MessageCloseButton, false))
					{
						StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
						MenuButtonPressed = true;
						StartCoroutine_Auto(slideMessageGroup("back", false));
						enableMessageGroupFields(false, false, false);
						MessageNewsTexture = MessageNewsTextureMoreStuff;
						MessageNewsAction = string.Empty;
						showingHappyHolidaysMessage = false;
						DarkBackground.enabled = false;
						MenuButtonPressed = false;
					}
				}
				else
				{
					// The news icon toggles the news panel, opening it when it is hidden and
					// closing it when it is shown.
					if (hitButton(MainMenuButtonNewsIcon, false))
					{
						StartCoroutine_Auto(buttonClicked(true, MainMenuButtonNewsIcon));
						MenuButtonPressed = true;
						if (!(showingNews))
						{
							StartCoroutine_Auto(showNews());
						}
						else
						{
							StartCoroutine_Auto(closeNews());
						}
					}
					if (showingNews)
					{
						if (hitButton(MessageTextureButton, false))
						{
							StartCoroutine_Auto(buttonClicked(true, MessageTextureButton));
							// While news is still loading, a touch on the message texture ends the
							// pass. Once newsLoaded is set, the touch runs the current message
							// action.
							if (loadingNews)
							{
								yield break;
							}
							if (newsLoaded)
							{
								performMessageAction();
							}
						}
						if (hitButton(MessageCloseButton, false))
						{
							StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
							MenuButtonPressed = true;
							StartCoroutine_Auto(closeNews());
						}
						if (hitButton(MessageDoNotShowAgainCheckbox, false))
						{
							StartCoroutine_Auto(buttonClicked(true, MessageDoNotShowAgainCheckbox));
							// The checkbox state is read from the texture name: only a texture
							// named "Unchecked" switches to checked, and any other name switches
							// back to unchecked.
							if (MessageDoNotShowAgainCheckbox.texture.name == "Unchecked")
							{
								MessageDoNotShowAgainCheckbox.texture = MessageDoNotShowAgainCheckboxChecked;
							}
							else
							{
								MessageDoNotShowAgainCheckbox.texture = MessageDoNotShowAgainCheckboxUnchecked;
							}
						}
					}
					if (showingCredits && hitButton(MessageCloseButton, false))
					{
						StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
						MenuButtonPressed = true;
						StartCoroutine_Auto(closeCredits());
					}
					if (isShowingFreeMessage || isShowingNoMorePlaysMessage)
					{
						// For the free and no-more-plays messages, the texture button copies
						// BuyAction into MessageAction and runs it.
						if (hitButton(MessageTextureButton, false))
						{
							StartCoroutine_Auto(buttonClicked(true, MessageTextureButton));
							MessageAction = BuyAction;
							performMessageAction();
						}
						if (hitButton(MessageCloseButton, false))
						{
							StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
							MenuButtonPressed = true;
							StartCoroutine_Auto(slideMessageGroup("back", false));
							// Closing the free message starts a game with the held mode, passing
							// true, and hides the fields one second later. Closing the
							// no-more-plays message only dismisses it and restores the menu.
							if (!(isShowingNoMorePlaysMessage))
							{
								StartCoroutine_Auto(closeMainMenuAndStartGame(holdGameModeForMainMenu, true));
								isShowingFreeMessage = false;
								yield return new WaitForSeconds(1);
								enableMessageGroupFields(false, false, false);
							}
							else
							{
								isShowingNoMorePlaysMessage = false;
								isShowingFreeMessage = false;
								enableMessageGroupFields(false, false, false);
								DarkBackground.enabled = false;
								MenuButtonPressed = false;
							}
						}
					}
				}
			}
		}
		if (hitButton(MainMenuLastButtonCheck, true))
		{
			touchedCredits = false;
		}
	}
	
	/// <summary>
	/// Handles the message dialog shown after a disconnect, where holdGameModeForDisconnect names
	/// the mode to go back to. Close returns to that mode, re-showing the game-over screen if
	/// needed. Continue goes back to the main menu through the paused or game-over closer.
	/// </summary>
	IEnumerator hideMessageGroup()
	{
		if (hitButton(MessageCloseButton, false))
		{
			MenuButtonPressed = true;
			StartCoroutine_Auto(slideMessageGroup("back", false));
			StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
			yield return new WaitForSeconds(0.5f);
			enableMessageGroupFields(false, false, false);
			// When returning to game over on a phone that does not control the multiplayer game,
			// Play Again is hidden and the Menu button moves to x = 145 * screenWidthMod.
			if (holdGameModeForDisconnect == GMGameOver)
			{
				enableGameOverGroup(true);
				enableMultiPlayerFields(true);
				StartCoroutine_Auto(slideGameOverGroup("forward"));
				if (!(isMultiPlayerGameControllingPhone))
				{
					GameOverButtonPlayAgain.enabled = false;
					// Rect is a struct, so the inset is copied, changed and assigned back.
					// Changing menuInset alone would not move the button.
					Rect menuInset = GameOverButtonMenu.pixelInset;
					menuInset.x = 145 * screenWidthMod;
					GameOverButtonMenu.pixelInset = menuInset;
				}
				else
				{
					GameOverButtonPlayAgain.enabled = true;
				}
			}
			CurrentGameMode = holdGameModeForDisconnect;
			MenuButtonPressed = false;
		}
		if (hitButton(MessageContinueButton, true))
		{
			MenuButtonPressed = true;
			StartCoroutine_Auto(slideMessageGroup("back", false));
			StartCoroutine_Auto(buttonClicked(true, MessageContinueButton));
			// Here CurrentGameMode is restored before the 0.5 s wait, whereas Close sets it only
			// after the wait. For held modes other than paused and game over, only the message
			// closes.
			CurrentGameMode = holdGameModeForDisconnect;
			yield return new WaitForSeconds(0.5f);
			enableMessageGroupFields(false, false, false);
			if (holdGameModeForDisconnect == GMGamePaused)
			{
				StartCoroutine_Auto(closeGamePausedAndDisplayMainMenu(true));
			}
			else
			{
				if (holdGameModeForDisconnect == GMGameOver)
				{
					StartCoroutine_Auto(closeGameOverAndDisplayMainMenu(true));
				}
			}
		}
	}
	
	/// <summary>
	/// Handles one pass of game-over screen touches: chat toggle, message close, menu, share, play
	/// again and name entry. The keyboard text is also mirrored into the name field.
	/// </summary>
	IEnumerator updateForGameOver()
	{
		// Either chat icon toggles chat, but only in a multiplayer game with canChat set. A status
		// equal to ChatStatusChatOff turns chat on, and any other status turns it off.
		if (hitButton(ChatOff, false) || hitButton(ChatOn, false))
		{
			if (canChat && isMultiPlayerGame)
			{
				MenuButtonPressed = true;
				StartCoroutine_Auto(buttonClicked(true, ChatOff));
				if (PlayerChatStatus == ChatStatusChatOff)
				{
					StartCoroutine_Auto(enableChat(true));
				}
				else
				{
					StartCoroutine_Auto(enableChat(false));
				}
			}
		}
		if (hitButton(MessageCloseButton, false))
		{
			StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
			MenuButtonPressed = true;
			StartCoroutine_Auto(slideMessageGroup("back", false));
			yield return new WaitForSeconds(0.3f);
			enableMessageGroupFields(false, false, false);
			MenuButtonPressed = false;
		}
		if (hitButton(GameOverButtonMenu, false))
		{
			MenuButtonPressed = true;
			StartCoroutine_Auto(closeGameOverAndDisplayMainMenu(false));
			StartCoroutine_Auto(buttonClicked(true, GameOverButtonMenu));
		}
		if (hitButton(GameOverButtonFacebook, false))
		{
			StartCoroutine_Auto(buttonClicked(true, GameOverButtonFacebook));
			MenuButtonPressed = true;
			if (!(isMultiPlayerGame))
			{
				facebookSendScore();
			}
			else
			{
				facebookSendScoreForMultiplayer();
			}
		}
		// In multiplayer, Play Again only works on the phone controlling the game. This matches
		// hideMessageGroup hiding that button on the other phone.
		if (isMultiPlayerGame)
		{
			if (isMultiPlayerGameControllingPhone && hitButton(GameOverButtonPlayAgain, false))
			{
				MenuButtonPressed = true;
				StartCoroutine_Auto(closeGameOverAndStartGame());
				StartCoroutine_Auto(buttonClicked(true, GameOverButtonPlayAgain));
			}
		}
		else
		{
			if (hitButton(GameOverButtonPlayAgain, false))
			{
				MenuButtonPressed = true;
				StartCoroutine_Auto(closeGameOverAndStartGame());
				StartCoroutine_Auto(buttonClicked(true, GameOverButtonPlayAgain));
			}
		}
		// A touch on the name field flashes the retrieving indicator, waits 0.1 s, then opens the
		// keyboard.
		if (hitButton(GameOverNameEntryBackground, true))
		{
			MenuButtonPressed = true;
			StartCoroutine_Auto(flashRetrievingKeyboard());
			yield return new WaitForSeconds(0.1f);
			StartCoroutine_Auto(buttonClicked(true, GameOverNameEntryBackground));
			StartCoroutine_Auto(openKeyboardForNameEntry());
		}
		// While the keyboard is up, its text is copied into the name field on every pass. When it
		// is done, the text is cut to 15 characters, so a 20-character entry keeps its first 15.
		// Player prefs are saved only when the name actually changed.
		if (keyboardIsDisplayed && (null != myKeyboard))
		{
			keyboardText = myKeyboard.text;
			GameOverNameEntry.text = keyboardText;
			if (myKeyboard.done)
			{
				keyboardIsDisplayed = false;
				if (keyboardText.Length > 15)
				{
					keyboardText = keyboardText.Substring(0, 15);
				}
				GameOverNameEntry.text = keyboardText;
				if (PlayerName != GameOverNameEntry.text)
				{
					PlayerName = GameOverNameEntry.text;
					savePlayerPrefs();
				}
			}
		}
	}
}
