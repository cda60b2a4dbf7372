/*
 * Runs GameController's timed sequences as coroutines: restarting the crowd sound after a pause
 * check, leaving the pause menu, moving on to the next moving-target hoop, logging in to Game
 * Center, lighting the hoops for a double bonus, and showing the auto score-submit, chat tip,
 * free-version and game-over screens. Each generator keeps the arguments it was built with, and
 * GetEnumerator returns a new Enumerator, so every run starts at state 0 with its own fields.
 * MoveNext switches on _state. Yield(n, WaitForSeconds) hands Unity a wait and picks case n as the
 * resume point. YieldDefault(1) moves the enumerator to state 1, which no case handles, so that
 * call and any later one return false. All work goes through the shared controller reference, so
 * these sequences read and change the same GameController fields as the rest of the class, such as
 * MenuButtonPressed, CurrentGameMode, curHoopNo and hoopScriptArray.
 */
using UnityEngine;
using System.Collections;

public partial class GameController : MonoBehaviour
{
    internal sealed partial class RestartGameBackgroundSoundGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        /// <summary>
        /// Copies delayTime and the controller into a new Enumerator, so two runs of the same
        /// generator never share progress.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.RestartGameBackgroundSoundGenerator.Enumerator(delayTime, controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Seconds to wait before the crowd audio is started again; it goes straight into
            /// WaitForSeconds.
            /// </summary>
            internal float delayTime;

            internal GameController controller;

            public Enumerator(float delayTime, GameController self_)
            {
                this.delayTime = delayTime;
                controller = self_;
            }

            /// <summary>
            /// If the game is paused when the coroutine first runs, case 0 breaks out and it ends
            /// without waiting or playing anything. Otherwise it waits delayTime seconds and then
            /// starts the crowd loop. The pause flag is read only at the start, not after the wait.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        if (!controller.gameIsPaused)
                        {
                            return Yield(2, new WaitForSeconds(delayTime));
                        }
                        break;
                    case 2:
                        // The bool cast uses Unity's object test, which is false both for a null
                        // reference and for a destroyed AudioSource. In either case playCrowdSound
                        // runs first, and Play is then called on crowdSoundAudioSource either way.
                        if (!((bool)controller.crowdSoundAudioSource))
                        {
                            controller.playCrowdSound(controller.crowd, Vector3.zero, controller.SoundFXVolume, true);
                        }
                        controller.crowdSoundAudioSource.Play();
                        // Marks the crowd noise as playing only after Play has been called.
                        controller.isPlayingCrowdNoise = true;
                        // Moves to state 1, so this call returns false through the line below and
                        // later calls do the same.
                        YieldDefault(1);
                        break;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Returns from the pause menu in two steps: game state first, then the pause UI is hidden
    /// after half a second.
    /// </summary>
    [System.Serializable]
    internal sealed class ResumeGameGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal GameController controller;

        public ResumeGameGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.ResumeGameGenerator.Enumerator(controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            /// <summary>
            /// Case 0 starts the pause buttons sliding back, unpauses, clears cancelTimer and
            /// restores the saved mode, all at once. It then waits 0.5 s. Case 2 turns off the
            /// pause group and the dark background only after that wait, so the slide runs while
            /// they are still enabled.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        controller.StartCoroutine_Auto(controller.slideGamePausedButtons("back"));
                        controller.updatePause(false, true, true);
                        controller.cancelTimer = false;
                        // Puts back the game mode that was saved in holdGameModeForPause, whatever
                        // value it holds.
                        controller.CurrentGameMode = controller.holdGameModeForPause;
                        return Yield(2, new WaitForSeconds(0.5f));
                    case 2:
                        controller.enableFields(controller.GamePausedGroup, false);
                        controller.DarkBackground.enabled = false;
                        // Cleared last, after the pause UI is hidden, so the flag stays set for
                        // the whole transition.
                        controller.MenuButtonPressed = false;
                        YieldDefault(1);
                        break;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Moves on to the next hoop that acts as the moving target, then lines it up for bonus play if
    /// a bonus is running.
    /// </summary>
    [System.Serializable]
    internal sealed class SetNextBasketForMovingTargetGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        /// <summary>
        /// When true, the current hoop is reused as it is: curHoopNo is not advanced, the hoop is
        /// not moved, and no wait is made for vertical motion.
        /// </summary>
        internal bool startingBonus;

        internal GameController controller;

        public SetNextBasketForMovingTargetGenerator(bool startingBonus, GameController self_)
        {
            this.startingBonus = startingBonus;
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.SetNextBasketForMovingTargetGenerator.Enumerator(startingBonus, controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Counts the 0.1 s waits made while the new hoop is still moving vertically; the count
            /// is capped at 6.
            /// </summary>
            internal int waitCount;

            internal float startX;

            internal Vector3 position;

            internal float startY;

            internal Vector3 bonusPosition;

            internal bool startingBonus;

            internal GameController controller;

            public Enumerator(bool startingBonus, GameController self_)
            {
                this.startingBonus = startingBonus;
                controller = self_;
            }

            /// <summary>
            /// Case 0 sets up the hoop. Case 2 only counts one more wait. Both fall through to the
            /// shared tail, which either waits again or finishes. Any other state, including 1
            /// after the end, returns false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        waitCount = default(int);
                        if (!startingBonus)
                        {
                            // Cycles through hoops 1 to 5. From 2 it goes to 3. From 5 it becomes
                            // 6, fails the <= 5 test and wraps to 1. Slot 0 of hoopScriptArray is
                            // never used here.
                            controller.curHoopNo = controller.curHoopNo + 1;
                            if (!(controller.curHoopNo <= 5))
                            {
                                controller.curHoopNo = 1;
                            }
                            // The hoop is sent out of sight, its x is reset to startPosition.x
                            // while hidden, and only then is it brought back. This keeps the jump
                            // in x out of view.
                            controller.hoopScriptArray[(int)controller.curHoopNo].moveBasketOutOfSight(true, true, 0.1f);
                            startX = controller.hoopScriptArray[(int)controller.curHoopNo].startPosition.x;
                            // Transform.position returns a Vector3 value, so the copy is changed
                            // and then assigned back; changing it in place would have no effect.
                            position = controller.hoopScriptArray[(int)controller.curHoopNo].myTransform.position;
                            position.x = startX;
                            controller.hoopScriptArray[(int)controller.curHoopNo].myTransform.position = position;
                            controller.hoopScriptArray[(int)controller.curHoopNo].moveBasketOutOfSight(false, false, 0.1f);
                            controller.hoopScriptArray[(int)controller.curHoopNo].setBasketForMovingTarget(true);
                            // setSirenImage runs as a coroutine on the hoop's own MonoBehaviour,
                            // so it belongs to that hoop rather than to the controller.
                            controller.hoopScriptArray[(int)controller.curHoopNo].StartCoroutine_Auto(controller.hoopScriptArray[(int)controller.curHoopNo].setSirenImage("normal"));
                        }
                        else
                        {
                            controller.hoopScriptArray[(int)controller.curHoopNo].setBasketForMovingTarget(true);
                            controller.hoopScriptArray[(int)controller.curHoopNo].StartCoroutine_Auto(controller.hoopScriptArray[(int)controller.curHoopNo].setSirenImage("normal"));
                        }
                        break;
                    case 2:
                        waitCount += 1;
                        break;
                    default:
                        return false;
                }
                // Waits in 0.1 s steps while the new hoop is still moving vertically, up to 6
                // times (about 0.6 s). After that it goes on even if the hoop is still moving. A
                // starting bonus skips this wait entirely.
                if (!startingBonus && controller.hoopScriptArray[(int)controller.curHoopNo].movingBasketVertical && waitCount < 6)
                {
                    return Yield(2, new WaitForSeconds(0.1f));
                }
                // During a bonus, the hoop's y is reset to startPosition.y, again through a copy
                // of position, before moveBasketForInBonus starts its bonus motion.
                if (controller.gameInBonus)
                {
                    startY = controller.hoopScriptArray[(int)controller.curHoopNo].startPosition.y;
                    bonusPosition = controller.hoopScriptArray[(int)controller.curHoopNo].myTransform.position;
                    bonusPosition.y = startY;
                    controller.hoopScriptArray[(int)controller.curHoopNo].myTransform.position = bonusPosition;
                    controller.hoopScriptArray[(int)controller.curHoopNo].moveBasketForInBonus(true, 0.005f);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Logs the local player in to Game Center while showing a "contacting" message. If login
    /// succeeds, it copies the player's identity into the game and requests a match.
    /// </summary>
    [System.Serializable]
    internal sealed class SetupGameCenterGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal GameController controller;

        public SetupGameCenterGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.SetupGameCenterGenerator.Enumerator(controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Number of 0.5 s polls made while waiting for login. The limit of 100 gives about 50
            /// s.
            /// </summary>
            internal int attempts;

            internal bool gameCenterAvailable;

            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            /// <summary>
            /// Case 0 checks that Game Center is available, starts login and shows the message.
            /// Case 2 runs after each poll. The shared tail either polls again or applies the
            /// result and waits 0.5 s. Case 3 then hides the message and ends.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        attempts = 0;
                        gameCenterAvailable = default(bool);
                        gameCenterAvailable = GameCenterBinding.isGameCenterAvailable();
                        // With no Game Center, the coroutine ends here. gameCenterIsAvailable is
                        // left unchanged and the message is never shown.
                        if (!gameCenterAvailable)
                        {
                            return false;
                        }
                        GameCenterBinding.authenticateLocalPlayer();
                        controller.messageContactingGameCenter.enabled = true;
                        controller.slideObject(controller.messageContactingGameCenter.transform, "forward", false);
                        break;
                    case 2:
                        // Once the player leaves the main menu, the message is hidden, but polling
                        // goes on until login succeeds or the attempts run out.
                        if (controller.CurrentGameMode != controller.GMMainMenu)
                        {
                            controller.messageContactingGameCenter.enabled = false;
                        }
                        attempts += 1;
                        break;
                    case 3:
                        controller.messageContactingGameCenter.enabled = false;
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
                // Shared by case 0 and case 2. For example, with no login, attempts goes 0, 1, ...
                // 100 across 100 waits of 0.5 s, and the loop then exits on the count.
                if (!GameCenterBinding.isPlayerAuthenticated() && attempts < 100)
                {
                    return Yield(2, new WaitForSeconds(0.5f));
                }
                // Reached on success or on timeout. gameCenterIsAvailable takes the final login
                // result, so a timeout leaves it false.
                controller.slideObject(controller.messageContactingGameCenter.transform, "back", false);
                controller.gameCenterIsAvailable = GameCenterBinding.isPlayerAuthenticated();
                if (controller.gameCenterIsAvailable)
                {
                    controller.gameCenterPlayerID = GameCenterBinding.playerIdentifier();
                    controller.gameCenterPlayerAlias = GameCenterBinding.playerAlias();
                    // The Game Center alias replaces PlayerName and is also written into the
                    // options name field.
                    controller.PlayerName = controller.gameCenterPlayerAlias;
                    controller.OptionsNameEntry.text = controller.PlayerName;
                    // Requests a match for 2 to 4 players as soon as login succeeds.
                    GameCenterMultiplayerBinding.findMatchProgrammaticallyWithMinMaxPlayers(2, 4);
                    // Chat status starts at cannot-chat. Only when VOIP is allowed does it become
                    // chat-off with canChat set. canChat is never set to false here.
                    controller.PlayerChatStatus = controller.ChatStatusCannotChat;
                    if (GameCenterMultiplayerBinding.isVOIPAllowed())
                    {
                        controller.PlayerChatStatus = controller.ChatStatusChatOff;
                        controller.canChat = true;
                    }
                    // Redraws the main menu when it is still showing, so the new name and status
                    // take effect there.
                    if (controller.CurrentGameMode == controller.GMMainMenu)
                    {
                        controller.showMainMenu(true, false);
                    }
                }
                // This 0.5 s wait happens after both success and timeout; case 3 then hides the
                // message.
                return Yield(3, new WaitForSeconds(0.5f));
            }
        }
    }

    /// <summary>
    /// Plays the double-bonus intro: all five hoops go dark, then they light up one by one with a
    /// sound each.
    /// </summary>
    [System.Serializable]
    internal sealed class SetupHoopsForDoubleBonusGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal GameController controller;

        public SetupHoopsForDoubleBonusGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.SetupHoopsForDoubleBonusGenerator.Enumerator(controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int hoopIndex;

            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        hoopIndex = default(int);
                        // The machine backdrop is shown in the opposite of its normal state for
                        // the length of the intro. The final step sets it back to
                        // showDarkBackground.
                        controller.machineDarkenBackground.renderer.enabled = !controller.showDarkBackground;
                        // Hoops 1 to 5 are darkened and their point markers set to darkNumberColor
                        // before the first wait.
                        for (hoopIndex = 1; hoopIndex < 6; hoopIndex++)
                        {
                            controller.hoopScriptArray[hoopIndex].darkenHoop();
                            controller.hoopScriptArray[hoopIndex].pointsMarker.renderer.material.color = controller.hoopScriptArray[hoopIndex].darkNumberColor;
                        }
                        // Waits 0.2 s after darkening, then plays the crowd cheer and starts
                        // lighting at hoop 1.
                        return Yield(2, new WaitForSeconds(0.2f));
                    case 2:
                        controller.playAudioClip(controller.crowdCheerAudio, Vector3.zero, controller.SoundFXVolume, false);
                        hoopIndex = 1;
                        break;
                    case 3:
                        // Each resume moves on to the next hoop before the shared check below.
                        hoopIndex += 1;
                        break;
                    default:
                        return false;
                }
                // Lights one hoop per 0.1 s. hoopIndex runs 1, 2, 3, 4, 5, so the lighting takes
                // about 0.5 s. At 6 the loop ends and the backdrop is set back.
                if (hoopIndex < 6)
                {
                    // Each hoop is switched into bonus mode, lightened, given the "lit" siren, and
                    // has its marker set back to normalNoColor, with one bonus sound per hoop.
                    controller.hoopScriptArray[hoopIndex].inBonus(true);
                    controller.hoopScriptArray[hoopIndex].lightenHoop();
                    controller.hoopScriptArray[hoopIndex].StartCoroutine_Auto(controller.hoopScriptArray[hoopIndex].setSirenImage("lit"));
                    controller.hoopScriptArray[hoopIndex].pointsMarker.renderer.material.color = controller.hoopScriptArray[hoopIndex].normalNoColor;
                    controller.playAudioClip(controller.doubleBonusBasketMadeSound, Vector3.zero, controller.SoundFXVolume, false);
                    return Yield(3, new WaitForSeconds(0.1f));
                }
                controller.machineDarkenBackground.renderer.enabled = controller.showDarkBackground;
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Shows a one-time message about automatic score submission and records in PlayerPrefs that it
    /// has been shown.
    /// </summary>
    [System.Serializable]
    internal sealed class ShowAutoScoreSubmitMessageGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal GameController controller;

        public ShowAutoScoreSubmitMessageGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowAutoScoreSubmitMessageGenerator.Enumerator(controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Set at the start and not cleared by this coroutine.
                        controller.showingAutoMessage = true;
                        // Overwrites the stored install date with the current local time on every
                        // run. DateTime.ToString uses the current culture's format, so the saved
                        // text depends on device settings.
                        controller.programInstallDate = System.DateTime.Now.ToString();
                        PlayerPrefs.SetString("programInstallDate", controller.programInstallDate);
                        // After 2 s, news and credits are closed if open, so the message group
                        // does not overlap them.
                        return Yield(2, new WaitForSeconds(2f));
                    case 2:
                        if (controller.showingNews)
                        {
                            controller.StartCoroutine_Auto(controller.closeNews());
                        }
                        if (controller.showingCredits)
                        {
                            controller.StartCoroutine_Auto(controller.closeCredits());
                        }
                        controller.enableMessageGroupFields(true, false, false);
                        // Passes empty strings for all eight text parameters and
                        // AutoScoreSubmitTexture as the last argument.
                        controller.setupMessageGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, controller.AutoScoreSubmitTexture);
                        // The flag is set to 1 and saved to PlayerPrefs as a float, so it lasts
                        // across launches.
                        controller.ScoreSubmitAutoMessageShown = 1;
                        PlayerPrefs.SetFloat("ScoreSubmitAutoMessageShown", controller.ScoreSubmitAutoMessageShown);
                        controller.StartCoroutine_Auto(controller.slideMessageGroup("forward", false));
                        // Cleared as soon as the slide-in has been started, without waiting for it
                        // to finish.
                        controller.MenuButtonPressed = false;
                        YieldDefault(1);
                        break;
                }
                return false;
            }
        }
    }

    [System.Serializable]
    internal sealed class ShowChatMessageHoldGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal GameController controller;

        public ShowChatMessageHoldGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowChatMessageHoldGenerator.Enumerator(controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int alpha;

            internal Color messageColor;

            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Runs only when no chat tip is on screen and it has never been shown
                        // before. Otherwise case 0 breaks out and the coroutine ends at once.
                        if (!controller.isShowingChatMessage && controller.ChatMessageShown == 0)
                        {
                            controller.isShowingChatMessage = true;
                            // The text starts fully transparent: alpha 0 is written into a copy of
                            // the color, assigned back, and only then is the text enabled.
                            alpha = 0;
                            messageColor = controller.ChatMessage.color;
                            messageColor.a = alpha;
                            controller.ChatMessage.color = messageColor;
                            controller.ChatMessage.enabled = true;
                            // fadeBackground is called with false at the start and with true after
                            // 3 s. The text is disabled 1.2 s after the second call, about 4.2 s
                            // in all.
                            controller.fadeBackground(controller.ChatMessage, false);
                            return Yield(2, new WaitForSeconds(3f));
                        }
                        break;
                    case 2:
                        controller.fadeBackground(controller.ChatMessage, true);
                        return Yield(3, new WaitForSeconds(1.2f));
                    case 3:
                        // Clears the showing flag only after the text is disabled, so another
                        // request made during the 4.2 s does nothing.
                        controller.ChatMessage.enabled = false;
                        controller.isShowingChatMessage = false;
                        // The tip is marked shown and saved to PlayerPrefs as a float.
                        controller.ChatMessageShown = 1;
                        PlayerPrefs.SetFloat("ChatMessageShown", controller.ChatMessageShown);
                        YieldDefault(1);
                        break;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Shows the buy prompt of the free version through the shared message group.
    /// </summary>
    [System.Serializable]
    internal sealed class ShowFreeVersionMessageGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal GameController controller;

        public ShowFreeVersionMessageGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowFreeVersionMessageGenerator.Enumerator(controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Closes credits first, so the message group does not overlap them.
                        if (controller.showingCredits)
                        {
                            controller.StartCoroutine_Auto(controller.closeCredits());
                        }
                        // Set to true for the first second of the prompt and cleared in case 2.
                        controller.MenuButtonPressed = true;
                        controller.enableMessageGroupFields(true, false, false);
                        // Passes empty strings for the first seven text parameters, with BuyAction
                        // and BuyGraphic as the last two arguments.
                        controller.setupMessageGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, controller.BuyAction, controller.BuyGraphic);
                        controller.StartCoroutine_Auto(controller.slideMessageGroup("forward", false));
                        return Yield(2, new WaitForSeconds(1f));
                    case 2:
                        // isShowingFreeMessage is set only after the 1 s wait, not when the prompt
                        // starts sliding in.
                        controller.isShowingFreeMessage = true;
                        controller.MenuButtonPressed = false;
                        YieldDefault(1);
                        break;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// Builds and shows the game-over screen. It places its buttons for the screen size and game
    /// type, shows the score, then counts tickets and may request a Kiip reward.
    /// </summary>
    [System.Serializable]
    internal sealed class ShowGameOverGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal GameController controller;

        public ShowGameOverGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowGameOverGenerator.Enumerator(controller);
        }

        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// The float and Rect pairs below hold one pixelInset coordinate and a copy of the
            /// inset each. pixelInset is a Rect value, so every move reads a copy, changes one
            /// field and writes the copy back.
            /// </summary>
            internal int hoopIndex;

            internal string scoreText;

            internal int ticketsWon;

            internal string rewardReason;

            internal string[] achievementInfo;

            internal float playAgainY;

            internal Rect playAgainInset;

            internal float menuY;

            internal Rect menuInset;

            internal float menuX;

            internal Rect menuXInset;

            internal float playAgainX;

            internal Rect playAgainXInset;

            internal float facebookY;

            internal Rect facebookInset;

            internal float facebookX;

            internal Rect facebookXInset;

            internal float multiPlayAgainY;

            internal Rect multiPlayAgainInset;

            internal float multiMenuY;

            internal Rect multiMenuInset;

            internal float multiFacebookY;

            internal Rect multiFacebookInset;

            internal float viewerMenuX;

            internal Rect viewerMenuInset;

            internal float viewerFacebookX;

            internal Rect viewerFacebookInset;

            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Every hoop from 1 to 5 except the current one is stopped, moved out of
                        // sight and hidden. The current hoop stays where it is.
                        for (hoopIndex = 1; hoopIndex < 6; hoopIndex++)
                        {
                            if (hoopIndex != controller.curHoopNo)
                            {
                                controller.hoopScriptArray[hoopIndex].movingBasketHorizontal = false;
                                controller.hoopScriptArray[hoopIndex].moveBasketOutOfSight(true, true, 0.08f);
                                controller.hoopScriptArray[hoopIndex].hideBasket();
                            }
                        }
                        // Unity's bool cast skips the ticket burst when the emitter is missing or
                        // destroyed.
                        if ((bool)controller.topEmitter)
                        {
                            controller.fireTopEmitter(true, "tickets");
                        }
                        controller.enableGameOverGroup(true);
                        // The Kiip-off label is turned off when Kiip is disabled, switched off
                        // (KiipIsOn == 0) or the game is the free version. Otherwise it is left as
                        // enableGameOverGroup set it.
                        if (!controller.KiipEnabled || controller.KiipIsOn == 0 || controller.isFreeVersion)
                        {
                            controller.GameOverKiipOff.enabled = false;
                        }
                        // Paid version: both times-left labels are hidden. Free version: only the
                        // second is hidden, and only when the Mobclix view is not visible.
                        if (!controller.isFreeVersion)
                        {
                            controller.GameOverTimesLeft.enabled = false;
                            controller.GameOverTimesLeft2.enabled = false;
                        }
                        else if (!controller.mobclixIsVisible)
                        {
                            controller.GameOverTimesLeft2.enabled = false;
                        }
                        // Row and column values are scaled by the screen modifiers. For example,
                        // with screenHeightMod 2, the buttons' y is 404. Menu, Facebook and Play
                        // Again go at x 105, 145 and 185 times screenWidthMod, all on row 202.
                        playAgainY = 202 * controller.screenHeightMod;
                        playAgainInset = controller.GameOverButtonPlayAgain.pixelInset;
                        playAgainInset.y = playAgainY;
                        controller.GameOverButtonPlayAgain.pixelInset = playAgainInset;
                        menuY = 202 * controller.screenHeightMod;
                        menuInset = controller.GameOverButtonMenu.pixelInset;
                        menuInset.y = menuY;
                        controller.GameOverButtonMenu.pixelInset = menuInset;
                        menuX = 105 * controller.screenWidthMod;
                        menuXInset = controller.GameOverButtonMenu.pixelInset;
                        menuXInset.x = menuX;
                        controller.GameOverButtonMenu.pixelInset = menuXInset;
                        playAgainX = 185 * controller.screenWidthMod;
                        playAgainXInset = controller.GameOverButtonPlayAgain.pixelInset;
                        playAgainXInset.x = playAgainX;
                        controller.GameOverButtonPlayAgain.pixelInset = playAgainXInset;
                        // Android hides the Facebook button and does not move it here. Other
                        // platforms enable it and place it between Menu and Play Again.
                        if (controller.isAndroidVersion)
                        {
                            controller.GameOverButtonFacebook.enabled = false;
                        }
                        else
                        {
                            controller.GameOverButtonFacebook.enabled = true;
                            facebookY = 202 * controller.screenHeightMod;
                            facebookInset = controller.GameOverButtonFacebook.pixelInset;
                            facebookInset.y = facebookY;
                            controller.GameOverButtonFacebook.pixelInset = facebookInset;
                            facebookX = 145 * controller.screenWidthMod;
                            facebookXInset = controller.GameOverButtonFacebook.pixelInset;
                            facebookXInset.x = facebookX;
                            controller.GameOverButtonFacebook.pixelInset = facebookXInset;
                        }
                        // In multiplayer, all three buttons drop to row 68. The Facebook inset is
                        // changed even on Android, where the button is disabled.
                        if (controller.isMultiPlayerGame)
                        {
                            multiPlayAgainY = 68 * controller.screenHeightMod;
                            multiPlayAgainInset = controller.GameOverButtonPlayAgain.pixelInset;
                            multiPlayAgainInset.y = multiPlayAgainY;
                            controller.GameOverButtonPlayAgain.pixelInset = multiPlayAgainInset;
                            multiMenuY = 68 * controller.screenHeightMod;
                            multiMenuInset = controller.GameOverButtonMenu.pixelInset;
                            multiMenuInset.y = multiMenuY;
                            controller.GameOverButtonMenu.pixelInset = multiMenuInset;
                            multiFacebookY = 68 * controller.screenHeightMod;
                            multiFacebookInset = controller.GameOverButtonFacebook.pixelInset;
                            multiFacebookInset.y = multiFacebookY;
                            controller.GameOverButtonFacebook.pixelInset = multiFacebookInset;
                            // A player who was not controlling the phone gets no Play Again
                            // button. Menu and Facebook spread out to x 95 and 195 to fill the
                            // gap.
                            if (!controller.isMultiPlayerGameControllingPhone)
                            {
                                controller.GameOverButtonPlayAgain.enabled = false;
                                viewerMenuX = 95 * controller.screenWidthMod;
                                viewerMenuInset = controller.GameOverButtonMenu.pixelInset;
                                viewerMenuInset.x = viewerMenuX;
                                controller.GameOverButtonMenu.pixelInset = viewerMenuInset;
                                viewerFacebookX = 195 * controller.screenWidthMod;
                                viewerFacebookInset = controller.GameOverButtonFacebook.pixelInset;
                                viewerFacebookInset.x = viewerFacebookX;
                                controller.GameOverButtonFacebook.pixelInset = viewerFacebookInset;
                            }
                            else
                            {
                                controller.GameOverButtonPlayAgain.enabled = true;
                                // The controlling player keeps Play Again, but with
                                // GamePausedCannotRestartTexture as its image.
                                controller.GameOverButtonPlayAgain.texture = controller.GamePausedCannotRestartTexture;
                            }
                        }
                        controller.mainMenuMusicAudioSource.Play();
                        // Saves the current mode before it is replaced by GMGameOver below.
                        controller.HoldCurrentGameMode = controller.CurrentGameMode;
                        controller.GameOverNameEntry.text = controller.PlayerName;
                        // Pads the score to an odd number of digits: 7 → "007", 42 → "042", 123
                        // unchanged, 1234 → "01234", 12345 unchanged, 123456 → "0123456". The
                        // length-1 case becomes length 3, so the length-2 check then fails.
                        scoreText = controller.TotalScore.ToString();
                        if (scoreText.Length == 1)
                        {
                            scoreText = "00" + scoreText;
                        }
                        if (scoreText.Length == 2)
                        {
                            scoreText = "0" + scoreText;
                        }
                        if (scoreText.Length == 4)
                        {
                            scoreText = "0" + scoreText;
                        }
                        if (scoreText.Length == 6)
                        {
                            scoreText = "0" + scoreText;
                        }
                        controller.GameOverHighScoreText.text = scoreText;
                        // The ticket counter shows "0" until showTicketsWon is started after the 1
                        // s wait.
                        controller.GameOverTotalTicketsThisGame.text = "0";
                        controller.StartCoroutine_Auto(controller.slideGameOverGroup("forward"));
                        controller.CurrentGameMode = controller.GMGameOver;
                        return Yield(2, new WaitForSeconds(1f));
                    case 2:
                        ticketsWon = default(int);
                        // Tickets are worked out from the total score truncated to int.
                        ticketsWon = controller.getTotalTickets((int)controller.TotalScore);
                        controller.StartCoroutine_Auto(controller.showTicketsWon(ticketsWon, 0));
                        // MenuButtonPressed is cleared when the ticket display starts, one second
                        // after the screen starts sliding in.
                        controller.MenuButtonPressed = false;
                        controller.totalStats();
                        // Only the first reason that matches is used, in this order: global high
                        // score, any achievement (currentAchievement above -1), a local-high-score
                        // message, then a score above 150. If none match, the empty string means
                        // no request is made.
                        if (controller.KiipEnabled && controller.KiipIsOn != 0)
                        {
                            rewardReason = string.Empty;
                            if (controller.IsGlobalHighScore)
                            {
                                rewardReason = "your global high score!";
                            }
                            else if (controller.currentAchievement > -1)
                            {
                                // Uses the first entry of the achievement info array as the name
                                // in the reward text.
                                achievementInfo = controller.AchievementControlScript.getAchievementInfo(controller.currentAchievement);
                                rewardReason = "your achievement " + achievementInfo[0];
                            }
                            else if (controller.GameOverHighScoreMessageLocal.text == "New Local High Score!")
                            {
                                rewardReason = " your local high score!";
                            }
                            else if (!(controller.TotalScore <= 150))
                            {
                                rewardReason = " scoring over 150!";
                            }
                            if (rewardReason != string.Empty)
                            {
                                controller.requestKiipReward(rewardReason);
                            }
                        }
                        // A last 2 s wait before the coroutine ends, about 3 s after it started.
                        return Yield(3, new WaitForSeconds(2f));
                    case 3:
                        YieldDefault(1);
                        break;
                }
                return false;
            }
        }
    }

    [System.Serializable]
    internal sealed partial class ShowGroupGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        /// <summary>
        /// The group transform, the texture and the direction string this animation works on; all
        /// three are copied into each new Enumerator.
        /// </summary>
        internal Transform objectGroup;

        internal GUITexture objectToShow;

        internal string dir;

        public ShowGroupGenerator(Transform objectGroup, GUITexture objectToShow, string dir)
        {
            this.objectGroup = objectGroup;
            this.objectToShow = objectToShow;
            this.dir = dir;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            // Each enumeration gets its own Enumerator with its own copy of the group, texture and
            // direction.
            return new GameController.ShowGroupGenerator.Enumerator(objectGroup, objectToShow, dir);
        }

        [System.Serializable]
        internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Values a coroutine needs across its waits cannot be locals of one MoveNext call, so
            /// sizes, steps, positions and the working inset copies for each phase are kept as
            /// fields of the enumerator.
            /// </summary>
            internal Vector2 originalSize;

            internal float tickCount;

            internal float originalX;

            internal float originalY;

            internal Vector2 targetSize;

            internal float widthStep;

            internal float heightStep;

            /// <summary>
            /// forwardY and backY are int fields, while the other coordinates here are floats.
            /// </summary>
            internal int forwardY;

            internal Vector3 forwardPosition;

            internal float growWidth;

            internal Rect growWidthInset;

            internal float growHeight;

            internal Rect growHeightInset;

            internal float growX;

            internal Rect growXInset;

            internal float growY;

            internal Rect growYInset;

            internal float shrinkWidth;

            internal Rect shrinkWidthInset;

            internal float shrinkHeight;

            internal Rect shrinkHeightInset;

            internal float shrinkX;

            internal Rect shrinkXInset;

            internal float shrinkY;

            internal Rect shrinkYInset;

            internal float restoreWidth;

            internal Rect restoreWidthInset;

            internal float restoreHeight;

            internal Rect restoreHeightInset;

            internal float restoreX;

            internal Rect restoreXInset;

            internal float restoreY;

            internal Rect restoreYInset;

            internal float slideBackWidth;

            internal Rect slideBackWidthInset;

            internal float slideBackHeight;

            internal Rect slideBackHeightInset;

            internal float slideBackX;

            internal Rect slideBackXInset;

            internal float slideBackY;

            internal Rect slideBackYInset;

            internal int backY;

            internal Vector3 backPosition;

            internal float finalWidth;

            internal Rect finalWidthInset;

            internal float finalHeight;

            internal Rect finalHeightInset;

            internal float finalX;

            internal Rect finalXInset;

            internal float finalY;

            internal Rect finalYInset;

            internal Transform objectGroup;

            internal GUITexture objectToShow;

            internal string dir;

            /// <summary>
            /// Stores the three arguments on the enumerator, so its state does not depend on the
            /// generator after creation.
            /// </summary>
            public Enumerator(Transform objectGroup, GUITexture objectToShow, string dir)
            {
                this.objectGroup = objectGroup;
                this.objectToShow = objectToShow;
                this.dir = dir;
            }
        }
    }
}
