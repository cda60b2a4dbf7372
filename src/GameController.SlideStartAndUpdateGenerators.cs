/*
 * Nested coroutine types on GameController that each run one timed UI or game sequence: sliding
 * the game-over and pause panels, starting the moving-target bonus, flashing the main menu,
 * starting a new game, closing the chat message, and handling a disconnect. Each generator keeps
 * the controller and any arguments, and its GetEnumerator builds a fresh Enumerator that copies
 * them. Each Enumerator's MoveNext switches on _state: the first call does the setup and yields a
 * wait, and later calls resume at the case number that Yield recorded. State 1 is the end state
 * and always returns false. Any other state falls past the switch into the opening step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class GameController : MonoBehaviour
{
    #region Nested type: SlideGameOverGroupGenerator

    internal sealed partial class SlideGameOverGroupGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        #region Nested type: Enumerator

        /// <summary>
        /// Runs the game-over panel slide one step per MoveNext; the fields carry the constructor
        /// arguments and the shared y used to line up the multiplayer groups.
        /// </summary>
        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal float groupY;
            internal string dirToSlide;
            internal GameController controller;

            /// <summary>
            /// Stores only the direction and controller; groupY is set later, and only on the
            /// forward multiplayer path.
            /// </summary>
            public Enumerator(string dirToSlide, GameController self_)
            {
                this.dirToSlide = dirToSlide;
                controller = self_;
            }

            /// <summary>
            /// Paths: "back" and single-player forward each yield 0.5 s and go straight to case 3.
            /// Multiplayer forward lays out the player groups, yields 0.7 s to case 2, then yields
            /// 0.5 s to case 3. So MenuButtonPressed is cleared after 1.2 s on that path and after
            /// 0.5 s on the others.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    // End state reached through YieldDefault(1); every later MoveNext reports the
                    // sequence as finished.
                    case 1:
                        return false;
                    case 2:
                        // Only the forward multiplayer path reaches this case. The fields it turns
                        // on here were turned off before the 0.7 s slide. A count of 3 enables
                        // three groups and 2 enables two; any other count, including 0 or above 3,
                        // enables only the first group.
                        if (controller.multiPlayerCount == 3)
                        {
                            controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(true);
                            controller.GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(true);
                            controller.GameCenterMultiPlayer3GroupScript.enableMultiPlayerFields(true);
                        }
                        else if (controller.multiPlayerCount == 2)
                        {
                            controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(true);
                            controller.GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(true);
                        }
                        else
                        {
                            controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(true);
                        }
                        // The sound plays once the panel has had its 0.7 s to slide in, together
                        // with the re-enabled fields.
                        controller.playAudioClip(controller.doubleBonusBasketMadeSound, Vector3.zero, controller.SoundFXVolume, false);
                        // Yield stores 3 as the next state, so the next MoveNext resumes in case 3
                        // after this half-second wait.
                        return Yield(3, new WaitForSeconds(0.5f));
                    case 3:
                        // The flag is cleared only in this last step, after all waits on every
                        // path.
                        controller.MenuButtonPressed = false;
                        // YieldDefault(1) moves to the end state, and returning false tells the
                        // caller that the coroutine is done.
                        YieldDefault(1);
                        return false;
                }

                // Vector3 is a struct, so each transform position is copied into this local,
                // changed and written back. Assigning to a component of the position property
                // directly would not compile.
                Vector3 position;
                // Only the exact string "back" slides the panel out; any other value, null
                // included, takes the forward path.
                if (dirToSlide == "back")
                {
                    // The panel starts sliding back before the multiplayer fields are turned off.
                    controller.slideObject(controller.GameOverGroup, "back", true);
                    if (controller.isMultiPlayerGame)
                    {
                        // On the way back only the three-player layout moves a group: group 1 is
                        // set back to x = 0. The two- and one-player groups keep their positions.
                        if (controller.multiPlayerCount == 3)
                        {
                            controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                            controller.GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(false);
                            controller.GameCenterMultiPlayer3GroupScript.enableMultiPlayerFields(false);
                            position = controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                            position.x = 0;
                            controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = position;
                        }
                        else if (controller.multiPlayerCount == 2)
                        {
                            controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                            controller.GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(false);
                        }
                        else
                        {
                            controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                        }
                    }
                    // The back path skips case 2 and goes to case 3 after 0.5 s.
                    return Yield(3, new WaitForSeconds(0.5f));
                }
                // Single-player forward turns off the controller's own multiplayer fields rather
                // than any group's, then slides the panel in.
                if (!controller.isMultiPlayerGame)
                {
                    controller.enableMultiPlayerFields(false);
                    controller.slideObject(controller.GameOverGroup, "forward", true);
                    return Yield(3, new WaitForSeconds(0.5f));
                }
                // All three groups' chat components are checked whatever the player count, and
                // each is enabled only if its status equals ChatStatusChatOn. Nothing here turns
                // chat off.
                if (controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerChatStatus == controller.ChatStatusChatOn)
                {
                    controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerChat.enabled = true;
                }
                if (controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerChatStatus == controller.ChatStatusChatOn)
                {
                    controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerChat.enabled = true;
                }
                if (controller.GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerChatStatus == controller.ChatStatusChatOn)
                {
                    controller.GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerChat.enabled = true;
                }
                // Shared y for every visible group, so they line up in one row.
                groupY = 0.98f;
                // Layouts: three players sit at x = -0.33, 0 and 0.33; two players at -0.17 and
                // 0.17; any other count puts group 1 alone at 0. For example, with two players
                // group 1 ends at (-0.17, 0.98) and its z is kept. The fields are turned off
                // before the groups move.
                if (controller.multiPlayerCount == 3)
                {
                    controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                    controller.GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(false);
                    controller.GameCenterMultiPlayer3GroupScript.enableMultiPlayerFields(false);
                    position = controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    position.x = 0;
                    controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = position;
                    // The position is read again after x is written, so the y update starts from
                    // the new x and the original z.
                    position = controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    position.y = groupY;
                    controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = position;
                    position = controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position;
                    position.x = -0.33f;
                    controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position = position;
                    position = controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position;
                    position.y = groupY;
                    controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position = position;
                    position = controller.GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerGroup.position;
                    position.x = 0.33f;
                    controller.GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerGroup.position = position;
                    position = controller.GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerGroup.position;
                    position.y = groupY;
                    controller.GameCenterMultiPlayer3GroupScript.GameCenterMultiPlayerGroup.position = position;
                }
                else if (controller.multiPlayerCount == 2)
                {
                    controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                    controller.GameCenterMultiPlayer2GroupScript.enableMultiPlayerFields(false);
                    position = controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    position.x = -0.17f;
                    controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = position;
                    position = controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    position.y = groupY;
                    controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = position;
                    position = controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position;
                    position.x = 0.17f;
                    controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position = position;
                    position = controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position;
                    position.y = groupY;
                    controller.GameCenterMultiPlayer2GroupScript.GameCenterMultiPlayerGroup.position = position;
                }
                else
                {
                    controller.GameCenterMultiPlayer1GroupScript.enableMultiPlayerFields(false);
                    position = controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    position.x = 0;
                    controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = position;
                    position = controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position;
                    position.y = groupY;
                    controller.GameCenterMultiPlayer1GroupScript.GameCenterMultiPlayerGroup.position = position;
                }
                // The panel slides in only after the groups are placed, so it moves with the final
                // layout.
                controller.slideObject(controller.GameOverGroup, "forward", true);
                // Resumes in case 2 after 0.7 s.
                return Yield(2, new WaitForSeconds(0.7f));
            }
        }

        #endregion
    }

    #endregion

    #region Nested type: SlideGamePausedButtonsGenerator

    /// <summary>
    /// Slides the pause-menu buttons in or out; it keeps the direction and controller so that each
    /// enumeration gets them.
    /// </summary>
    [Serializable]
    internal sealed class SlideGamePausedButtonsGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal string dirToSlide;
        internal GameController controller;

        public SlideGamePausedButtonsGenerator(string dirToSlide, GameController self_)
        {
            this.dirToSlide = dirToSlide;
            controller = self_;
        }

        /// <summary>
        /// Each call returns a new Enumerator that starts from its opening step with its own copy
        /// of the direction.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(dirToSlide, controller);
        }

        #region Nested type: Enumerator

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal string dirToSlide;
            internal GameController controller;

            public Enumerator(string dirToSlide, GameController self_)
            {
                this.dirToSlide = dirToSlide;
                controller = self_;
            }

            /// <summary>
            /// All the work happens on the first MoveNext, which then yields 1.5 s. Case 2 only
            /// ends the sequence, so a caller waiting on this coroutine is held for the full 1.5 s.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        YieldDefault(1);
                        return false;
                }

                // "back" hides the pause buttons and any other value shows them.
                if (dirToSlide == "back")
                {
                    // The flag is set before the animations start, so code that reads it sees the
                    // new state right away and not after 1.5 s.
                    controller.gamePausedButtonsDisplayed = false;
                    // The background grows or shrinks while the three buttons slide. Only the menu
                    // button's slide call passes true, in both directions.
                    controller.growObject(controller.GamePausedBackground.transform, "back", false);
                    controller.slideObject(controller.GamePausedButtonMenu.transform, "back", true);
                    controller.slideObject(controller.GamePausedButtonRestart.transform, "back", false);
                    controller.slideObject(controller.GamePausedInstructions.transform, "back", false);
                }
                else
                {
                    controller.gamePausedButtonsDisplayed = true;
                    controller.growObject(controller.GamePausedBackground.transform, "forward", false);
                    controller.slideObject(controller.GamePausedButtonMenu.transform, "forward", true);
                    controller.slideObject(controller.GamePausedButtonRestart.transform, "forward", false);
                    controller.slideObject(controller.GamePausedInstructions.transform, "forward", false);
                }
                // Case 2 ends the enumeration once this wait is over.
                return Yield(2, new WaitForSeconds(1.5f));
            }
        }

        #endregion
    }

    #endregion

    #region Nested type: StartMovingTargetBonusGenerator

    /// <summary>
    /// Starts the moving-target bonus: it picks one active hoop, hides the others, and after a
    /// short delay starts the bonus message and basket movement.
    /// </summary>
    [Serializable]
    internal sealed class StartMovingTargetBonusGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal GameController controller;

        public StartMovingTargetBonusGenerator(GameController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }

        #region Nested type: Enumerator

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// The loop counter is a field, like the other enumerator state.
            /// </summary>
            internal int hoopNo;
            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            /// <summary>
            /// The first step picks the hoop, hides the rest, starts its siren and yields 0.2 s.
            /// Case 2 starts two controller coroutines without waiting for them, then ends.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Both coroutines run on the controller and go on after this enumerator
                        // finishes.
                        controller.StartCoroutine(controller.flashMovingTargetBonusMessage());
                        controller.StartCoroutine(controller.setNextBasketForMovingTarget(true));
                        YieldDefault(1);
                        return false;
                }

                // Random.Range with int arguments leaves out the upper bound, so curHoopNo is 1 to
                // 5. This matches the loop below, which uses indices 1 to 5 of hoopScriptArray.
                controller.curHoopNo = UnityEngine.Random.Range(1, 6);
                for (hoopNo = 1; hoopNo < 6; hoopNo += 1)
                {
                    // Every hoop except the chosen one is moved out of sight. For example, if 3 is
                    // picked, hoops 1, 2, 4 and 5 move.
                    if (hoopNo != controller.curHoopNo)
                    {
                        controller.hoopScriptArray[hoopNo].moveBasketOutOfSight(true, false, 0.1f);
                    }
                }
                // The siren coroutine is started on the chosen hoop's own MonoBehaviour, so Unity
                // ties it to that object rather than to the controller. curHoopNo is cast to int
                // to index the array.
                controller.hoopScriptArray[(int)controller.curHoopNo].StartCoroutine(controller.hoopScriptArray[(int)controller.curHoopNo].setSirenImage(
                    "normal"));
                // Case 2 runs after 0.2 s.
                return Yield(2, new WaitForSeconds(0.2f));
            }
        }

        #endregion
    }

    #endregion

    #region Nested type: StartMainMenuFlashGenerator

    /// <summary>
    /// Hides the main menu panel texture, waits two seconds, then marks the front panel as on and
    /// starts the menu's flash coroutine.
    /// </summary>
    [Serializable]
    internal sealed class StartMainMenuFlashGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal GameController controller;

        public StartMainMenuFlashGenerator(GameController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }

        #region Nested type: Enumerator

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            /// <summary>
            /// The first step hides the panel and yields 2 s. Case 2 sets the flag and starts
            /// flashMainMenu, then ends without waiting for the flash.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The flag is set before the flash coroutine starts, so that coroutine
                        // sees the panel as on from its first frame.
                        controller.mainMenuScript.frontPanelIsOn = true;
                        controller.mainMenuScript.StartCoroutine(controller.mainMenuScript.flashMainMenu());
                        YieldDefault(1);
                        return false;
                }

                controller.mainMenuScript.panelGUITexture.enabled = false;
                return Yield(2, new WaitForSeconds(2));
            }
        }

        #endregion
    }

    #endregion

    #region Nested type: StartNewGameGenerator

    /// <summary>
    /// Yields YieldInstruction rather than WaitForSeconds because one step yields the Coroutine
    /// returned by StartCoroutine. Both types derive from YieldInstruction.
    /// </summary>
    [Serializable]
    internal sealed class StartNewGameGenerator : Boo.Lang.GenericGenerator<YieldInstruction>
    {
        /// <summary>
        /// Tested with RuntimeServices.ToBool, so it follows Boo truth rules and does not need to
        /// be an actual bool.
        /// </summary>
        internal object showCountdown;
        internal GameController controller;

        public StartNewGameGenerator(object showCountdown, GameController self_)
        {
            this.showCountdown = showCountdown;
            controller = self_;
        }

        public override IEnumerator<YieldInstruction> GetEnumerator()
        {
            return new Enumerator(showCountdown, controller);
        }

        #region Nested type: Enumerator

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
        {
            /// <summary>
            /// Locals of the coroutine, kept as fields so that the state machine can hold them.
            /// </summary>
            internal string[] prizeInfo;
            internal float hoopNo;
            internal float gameMode;
            internal string[] prizeFields;
            internal string prizeRecord;
            internal int prizeQuantity;
            internal object showCountdown;
            internal GameController controller;

            public Enumerator(object showCountdown, GameController self_)
            {
                this.showCountdown = showCountdown;
                controller = self_;
            }

            /// <summary>
            /// Flow: the opening step may show the chat message and stop. Otherwise it resets all
            /// game state and either shows the start message and ends (no countdown), or yields the
            /// countdown coroutine. Unity resumes in case 2 when the countdown finishes, which
            /// starts the timer and waits 1 s. Case 3 then uses up one held prize if extra time was
            /// given.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Only the countdown path reaches this case; the timer, ball rolling and
                        // crowd noise all start only after the countdown.
                        controller.playAudioClip(controller.crowdCheerAudio, Vector3.zero, controller.SoundFXVolume, false);
                        // cancelTimer was set to true during setup. It is cleared before checkTime
                        // starts so that the new timer is not cancelled at once.
                        controller.cancelTimer = false;
                        controller.StartCoroutine(controller.checkTime());
                        // Undoes the cannotRollBall = true set just before the countdown.
                        controller.cannotRollBall = false;
                        controller.crowdSoundAudioSource.Play();
                        controller.isPlayingCrowdNoise = true;
                        return Yield(3, new WaitForSeconds(1));
                    case 3:
                        // Extra time was already added to timeLeft in the opening step. The prize
                        // that granted it is paid for here, one second after play starts.
                        if (controller.extraTimeForGame > 0)
                        {
                            prizeFields = null;
                            prizeRecord = null;
                            // "~"[0] is the char '~' for Split. The stored record is a
                            // '~'-separated string, and the quantity sits at index
                            // currentPrizeQuantity.
                            prizeFields = controller.Prizes[(int)controller.holdPrizeNo].Split("~"[0]);
                            prizeQuantity = UnityScript.Lang.UnityBuiltins.parseInt(prizeFields[controller.currentPrizeQuantity]);
                            // One unit is used up and the count is clamped at zero. For example,
                            // "3" becomes 2, while "0" becomes -1 and is then clamped to 0.
                            prizeQuantity -= 1;
                            if (prizeQuantity < 0)
                            {
                                prizeQuantity = 0;
                            }
                            // The rebuilt record always has four fields in this order: the new
                            // quantity, the custom prize type, the additional info, and a closing
                            // "0".
                            prizeRecord = (prizeQuantity + "~" + prizeFields[controller.currentPrizeCustomPrizeType] + "~" +
                                           prizeFields[controller.currentPrizeAdditionalInfo] + "~0");
                            // The record is saved to PlayerPrefs and to the in-memory Prizes
                            // array, so both hold the same string.
                            PlayerPrefs.SetString("Prize" + controller.holdPrizeNo, prizeRecord);
                            controller.Prizes[(int)controller.holdPrizeNo] = prizeRecord;
                        }
                        // Cleared whether or not a prize was charged, so the extra time applies to
                        // one game only.
                        controller.extraTimeForGame = 0;
                        YieldDefault(1);
                        return false;
                }

                // A Unity object tests false when it is null or destroyed, so the emitter is only
                // fired when one exists.
                if (controller.topEmitter)
                {
                    controller.fireTopEmitter(false, "tickets");
                }
                // In a chat-capable multiplayer game where ChatMessageShown is 0, the mode is
                // saved and the chat message shown, and the enumeration ends before any reset.
                // UpdateForChatMessageGenerator later restores the mode and calls
                // startNewGame(true).
                if (controller.isMultiPlayerGame && controller.canChat && controller.ChatMessageShown == 0)
                {
                    controller.ChatOff.enabled = true;
                    controller.ChatOn.enabled = false;
                    controller.holdGameModeForChatMessage = controller.CurrentGameMode;
                    controller.showChatMessage();
                    return false;
                }
                // From here on, the opening step resets the per-game counters, flags and UI for a
                // fresh game.
                controller.DarkBackground.enabled = false;
                controller.cleanSweepCtr = 0;
                controller.scoredBallCtr = 0;
                controller.TotalBasketsMade = 0;
                controller.TotalBonuses = 0;
                controller.TotalBalls = 0;
                controller.currentAchievement = -1;
                controller.IsGlobalHighScore = false;
                // realtimeSinceStartup ignores Time.timeScale, so these timestamps keep running
                // while the game is paused or slowed.
                controller.GameStartedTime = Time.realtimeSinceStartup;
                controller.buttonCheckMax = 10;
                controller.buttonCheckCtr = 0;
                controller.mainMenuMusicAudioSource.Pause();
                controller.sendMessageToHoops("inBonus", false, 0, string.Empty);
                // gameStarted is set here but set back to false on the no-countdown path below.
                controller.gameStarted = true;
                controller.gameOver = false;
                controller.gameIsPaused = false;
                // The timer stays cancelled through setup and the countdown; case 2 clears it.
                controller.cancelTimer = true;
                controller.draggingBall = false;
                controller.gameOverAudioHasBeenPlayed = false;
                controller.holdGameModeForPause = 0;
                controller.TotalScore = 0;
                controller.flipMessage = false;
                controller.bonusType = 99;
                controller.lastShotTime = Time.realtimeSinceStartup;
                controller.updateScore();
                controller.skinMachineAndBall();
                // Each game mode sends its own setup message to the hoops. In-the-bonus also sets
                // up the spell-shot word.
                if (controller.CurrentGameMode == controller.GMThreePointShootout)
                {
                    controller.sendMessageToHoops("setupForThreePointShootout", false, 1, string.Empty);
                }
                if (controller.CurrentGameMode == controller.GMInTheBonus)
                {
                    controller.sendMessageToHoops("setupForInTheBonus", false, 0, string.Empty);
                    controller.setupSpellShotWord();
                }
                if (controller.CurrentGameMode == controller.GMOldSchool)
                {
                    controller.sendMessageToHoops("setupForOldSchool", false, controller.oldSchoolGameMode, string.Empty);
                }
                controller.ballImage.renderer.enabled = true;
                controller.ballImageDesc.enabled = true;
                controller.ballImageScriptObj.setBallType(controller.currentDefaultBallType, true);
                prizeInfo = null;
                // The ball label comes from the prize entry for the default ball type, read at
                // field index prizeName.
                prizeInfo = controller.PrizeControlScript.getPrizeInfo((int)controller.currentDefaultBallType);
                controller.ballImageDesc.text = prizeInfo[controller.prizeName];
                controller.sendMessageToHoops("darkenHoop", false, 0, string.Empty);
                // Old school hides the sirens after all hoops have been darkened.
                if (controller.CurrentGameMode == controller.GMOldSchool)
                {
                    controller.sendMessageToHoops("hideSiren", false, 0, string.Empty);
                }
                // The machine's darkening renderer is the inverse of showDarkBackground.
                controller.machineDarkenBackground.renderer.enabled = !controller.showDarkBackground;
                controller.gameLighting.enabled = true;
                controller.updateTime(false);
                controller.BonusCtr = 0;
                controller.ballCtr = 0;
                controller.ballsCompleted = 0;
                controller.threePointShootoutBallCtr = 0;
                controller.timeStartWaitForBallsToFinish = 0;
                controller.GamePauseButton.texture = controller.GamePauseTexture;
                controller.GamePauseButton.enabled = true;
                controller.multiPlayerGameCheckingForGameOver = false;
                controller.multiPlayerGameOver = false;
                controller.GamePausedButtonRestart.texture = controller.GamePausedRestartTexture;
                controller.GameOverButtonPlayAgain.texture = controller.GameOverRestartTexture;
                controller.GameOverMultiPlayerText.text = "Game in Progress...";
                controller.GameOverMultiPlayerText.enabled = false;
                controller.GameOverWaitingForMultiPlayerStart.text = string.Empty;
                controller.GameOverWaitingForMultiPlayerStart.enabled = false;
                controller.GameOverBackground.texture = controller.GameOverBackgroundNormal;
                // With any machine skin other than prizeMachineNormal, all five hoops start out of
                // sight. hoopNo is a float field here, so it is cast to index the array.
                if (controller.currentMachineSkin != controller.prizeMachineNormal)
                {
                    for (hoopNo = 1; (hoopNo < 6); hoopNo += 1)
                    {
                        controller.hoopScriptArray[(int)hoopNo].moveBasketOutOfSight(true, true, 0.08f);
                    }
                }
                // The chat toggles follow PlayerChatStatus. If it matches neither constant, both
                // toggles stay as they were.
                if (controller.isMultiPlayerGame && controller.canChat)
                {
                    if (controller.PlayerChatStatus == controller.ChatStatusChatOff)
                    {
                        controller.ChatOff.enabled = true;
                        controller.ChatOn.enabled = false;
                    }
                    if (controller.PlayerChatStatus == controller.ChatStatusChatOn)
                    {
                        controller.ChatOff.enabled = false;
                        controller.ChatOn.enabled = true;
                    }
                }
                // Game time is the mode's base time plus any extra time; for example, 60 base plus
                // 15 extra gives 75. A mode that matches none of the three keeps its previous
                // timeLeft.
                gameMode = controller.CurrentGameMode;
                if (gameMode == controller.GMInTheBonus)
                {
                    controller.timeLeft = controller.totalGameTimeInTheBonus + controller.extraTimeForGame;
                    controller.timeText.text = controller.timeLeft.ToString();
                }
                else if (gameMode == controller.GMOldSchool)
                {
                    controller.timeLeft = controller.totalGameTimeOldSchool + controller.extraTimeForGame;
                    controller.timeText.text = controller.timeLeft.ToString();
                }
                else if (gameMode == controller.GMThreePointShootout)
                {
                    controller.timeLeft = controller.totalGameTimeThreePointShootout + controller.extraTimeForGame;
                    controller.timeText.text = controller.timeLeft.ToString();
                }
                // updateTime runs again because timeLeft changed after the earlier call.
                controller.updateTime(false);
                // Without a countdown, the start message is shown with the timer cancelled and
                // gameStarted false, and the enumeration ends here. Cases 2 and 3 never run, so
                // this path neither starts checkTime nor charges an extra-time prize.
                if (!RuntimeServices.ToBool(showCountdown))
                {
                    controller.playAudioClip(controller.releaseBalls, Vector3.zero, controller.SoundFXVolume, false);
                    controller.cancelTimer = true;
                    controller.gameStarted = false;
                    controller.showStartMessage();
                    // The crowd sound source is created only if missing, then played in both
                    // paths.
                    if (!controller.crowdSoundAudioSource)
                    {
                        controller.playCrowdSound(controller.crowd, Vector3.zero, controller.SoundFXVolume, true);
                    }
                    controller.playAudioClip(controller.crowdCheerAudio, Vector3.zero, controller.SoundFXVolume, false);
                    controller.crowdSoundAudioSource.Play();
                    controller.isPlayingCrowdNoise = true;
                    YieldDefault(1);
                    return false;
                }
                // Free-version play counting happens only on the countdown path. timesLeft is
                // decremented in memory every time, but saved and reported only when
                // limitNoOfPlays is set, and reported only if the network is reachable.
                if (controller.isFreeVersion)
                {
                    controller.timesPlayed = controller.timesPlayed + 1;
                    controller.timesLeft = controller.timesLeft - 1;
                    controller.updatePlaysLeftText();
                    PlayerPrefs.SetFloat("timesPlayed", controller.timesPlayed);
                    if (controller.limitNoOfPlays)
                    {
                        PlayerPrefs.SetFloat("timesLeft", controller.timesLeft);
                        if (Application.internetReachability != NetworkReachability.NotReachable)
                        {
                            controller.PHPScript.StartCoroutine(controller.PHPScript.updateInstallInfo());
                        }
                    }
                }
                // Balls are created once and reused by later games.
                if (!controller.ballsCreated)
                {
                    controller.createBalls();
                }
                // Ball rolling stays blocked for the whole countdown, until case 2.
                controller.cannotRollBall = true;
                if (!controller.crowdSoundAudioSource)
                {
                    controller.playCrowdSound(controller.crowd, Vector3.zero, controller.SoundFXVolume, true);
                }
                controller.playAudioClip(controller.startGame, Vector3.zero, controller.SoundFXVolume, false);
                // Yielding the Coroutine makes Unity resume this enumerator in case 2 only after
                // showTheCountdown completes.
                return Yield(2, controller.StartCoroutine(controller.showTheCountdown()));
            }
        }

        #endregion
    }

    #endregion

    #region Nested type: UpdateForChatMessageGenerator

    /// <summary>
    /// Checks once whether the chat message's close button was hit; if so, it closes the message
    /// and restarts the game that the message interrupted.
    /// </summary>
    [Serializable]
    internal sealed class UpdateForChatMessageGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal GameController controller;

        public UpdateForChatMessageGenerator(GameController self_)
        {
            controller = self_;
        }

        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }

        #region Nested type: Enumerator

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            /// <summary>
            /// If the button was not hit, the enumeration ends on its first call and must be
            /// started again to check again. If it was hit, the message group slides back, the
            /// enumerator waits 1 s, and case 2 restarts the game.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    // Case 2 hides the message fields before the game restarts.
                    case 2:
                        controller.enableMessageGroupFields(false, false, false);
                        // Restores the mode that StartNewGameGenerator saved before it showed the
                        // chat message.
                        controller.CurrentGameMode = controller.holdGameModeForChatMessage;
                        // Passes true so that the restarted game runs the countdown path.
                        controller.StartCoroutine(controller.startNewGame(true));
                        // Cleared only after the restart has been started; it was set when the
                        // close button was hit.
                        controller.MenuButtonPressed = false;
                        YieldDefault(1);
                        return false;
                }

                // Only a hit on MessageCloseButton leads to the slide and the restart.
                if (controller.hitButton(controller.MessageCloseButton, true))
                {
                    // Held true for the 1 s wait and cleared in case 2.
                    controller.MenuButtonPressed = true;
                    controller.StartCoroutine(controller.slideMessageGroup("back", false));
                    controller.StartCoroutine(controller.buttonClicked(false, controller.MessageCloseButton));
                    // Resumes in case 2 after the message group has had a second to slide away.
                    return Yield(2, new WaitForSeconds(1));
                }
                YieldDefault(1);
                return false;
            }
        }

        #endregion
    }

    #endregion

    #region Nested type: UpdateForDisconnectGenerator

    [Serializable]
    internal sealed partial class UpdateForDisconnectGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        /// <summary>
        /// Controller whose state the disconnect sequence would act on.
        /// </summary>
        internal GameController controller;

        public UpdateForDisconnectGenerator(GameController self_)
        {
            controller = self_;
        }

        /// <summary>
        /// Returns a new Enumerator for each enumeration.
        /// </summary>
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new Enumerator(controller);
        }

        #region Nested type: Enumerator

        [Serializable]
        internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal float menuX;
            internal Rect menuInset;
            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            // The generator has no steps of its own: it ends on its first MoveNext.
            public override bool MoveNext()
            {
                YieldDefault(1);
                return false;
            }
        }

        #endregion
    }

    #endregion
}
