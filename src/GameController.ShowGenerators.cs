/*
 * Runs timed UI effects for the game controller as hand-written enumerator state machines over
 * WaitForSeconds. They pulse and slide a GUI group, open the high-score and news panels, show a
 * no-more-plays notice and the progress wheel, run the ready-set-go countdown, tally tickets and
 * slide the message group. Each generator class keeps its constructor arguments and builds a new
 * Enumerator from them in GetEnumerator, so one generator can be iterated again from the start.
 * Each MoveNext switches on _state: the default branch is the first call, state 1 means finished,
 * and the other numbers are resume points set by Yield. When run as a Unity coroutine, each
 * yielded WaitForSeconds sets the pause before the next MoveNext, and the steps read and write
 * fields on the GameController instance they hold.
 */
using System;
using Boo.Lang;
using UnityEngine;

public partial class GameController : MonoBehaviour
{
    internal sealed partial class ShowGroupGenerator : GenericGenerator<WaitForSeconds>
    {
        internal sealed partial class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Button-pulse state machine. States: 1 finished, 2 grow tick, 3 shrink tick, 4
            /// slide-back tick, anything else is the first call. tickCount counts ticks within the
            /// current phase and is bumped before re-entering that phase's step method.
            /// </summary>
            public override bool MoveNext()
            {
                // The captured originals, step sizes and tickCount live in fields rather than
                // locals because each tick of the animation is a separate MoveNext call.
                switch (_state)
                {
                    // Finish sets state 1, so once the animation has ended any further MoveNext
                    // reports the sequence as over without touching the inset.
                    case 1:
                        return false;
                    case 2:
                        tickCount += 1;
                        return GrowStep();
                    case 3:
                        tickCount += 1;
                        return ShrinkStep();
                    case 4:
                        tickCount += 1;
                        return SlideBackStep();
                    default:
                        // The first call snapshots the inset before any change, so the later
                        // restores return to these exact values rather than to the result of
                        // adding and subtracting float steps.
                        originalSize = default(Vector2);
                        tickCount = default(float);
                        originalSize.x = objectToShow.pixelInset.width;
                        originalSize.y = objectToShow.pixelInset.height;
                        originalX = objectToShow.pixelInset.x;
                        originalY = objectToShow.pixelInset.y;
                        // Target is 110% of the original size, reached in 10 equal deltas. For
                        // example, a 200x100 inset gives targetSize = 220x110, widthStep = 2 and
                        // heightStep = 1 per tick.
                        targetSize = originalSize * 1.1f;
                        widthStep = (targetSize.x - originalSize.x) / 10;
                        heightStep = (targetSize.y - originalSize.y) / 10;
                        // Only "forward" runs the grow-and-shrink pulse. "back" goes straight to
                        // the shrinking slide-back, and any other string captures the originals
                        // and ends through Finish without changing anything.
                        if (dir == "forward")
                        {
                            // The group is moved to y = 0 before the pulse, keeping its x and z;
                            // the slide-back phase is the one that sets y = 10. Position is a
                            // struct, so it is edited in a local and written back.
                            forwardY = 0;
                            forwardPosition = objectGroup.position;
                            forwardPosition.y = forwardY;
                            objectGroup.position = forwardPosition;
                            // tickCount restarts at zero so the grow phase runs its full five
                            // ticks.
                            tickCount = 0;
                            return GrowStep();
                        }
                        return StartSlideBack();
                }
            }

            /// <summary>
            /// Grows the inset by one step per tick for five ticks, which reaches half of the
            /// planned 10% increase, then hands off to ShrinkStep within the same call. With the
            /// 200x100 example, five ticks give 210x105 with x moved left by 5 and y by 2.5.
            /// </summary>
            private bool GrowStep()
            {
                if (tickCount < 5)
                {
                    // pixelInset is a Rect value, so each edit copies it, changes one member and
                    // assigns the whole Rect back; assigning a member directly on the property
                    // would not compile.
                    growWidth = objectToShow.pixelInset.width + widthStep;
                    growWidthInset = objectToShow.pixelInset;
                    growWidthInset.width = growWidth;
                    objectToShow.pixelInset = growWidthInset;
                    growHeight = objectToShow.pixelInset.height + heightStep;
                    growHeightInset = objectToShow.pixelInset;
                    growHeightInset.height = growHeight;
                    objectToShow.pixelInset = growHeightInset;
                    // Moving x and y back by half a step keeps the inset centred while it grows:
                    // with widthStep 2, x moves left by 1 as the width rises by 2.
                    growX = objectToShow.pixelInset.x - widthStep / 2;
                    growXInset = objectToShow.pixelInset;
                    growXInset.x = growX;
                    objectToShow.pixelInset = growXInset;
                    growY = objectToShow.pixelInset.y - heightStep / 2;
                    growYInset = objectToShow.pixelInset;
                    growYInset.y = growY;
                    objectToShow.pixelInset = growYInset;
                    // Execution resumes in state 2, which increments tickCount and re-enters this
                    // method.
                    return Yield(2, new WaitForSeconds(0.05f));
                }
                // Reset so ShrinkStep also gets five ticks; it starts immediately in this call
                // rather than after another wait.
                tickCount = 0;
                return ShrinkStep();
            }

            /// <summary>
            /// Mirrors GrowStep, removing one width and height step per tick for five ticks at 0.05
            /// s each, so a full pulse takes about half a second. After the last tick it writes the
            /// captured size and position back, then checks whether a slide-back should follow.
            /// </summary>
            private bool ShrinkStep()
            {
                if (tickCount < 5)
                {
                    shrinkWidth = objectToShow.pixelInset.width - widthStep;
                    shrinkWidthInset = objectToShow.pixelInset;
                    shrinkWidthInset.width = shrinkWidth;
                    objectToShow.pixelInset = shrinkWidthInset;
                    shrinkHeight = objectToShow.pixelInset.height - heightStep;
                    shrinkHeightInset = objectToShow.pixelInset;
                    shrinkHeightInset.height = shrinkHeight;
                    objectToShow.pixelInset = shrinkHeightInset;
                    // Moving x and y forward by half a step re-centres the now smaller inset.
                    shrinkX = objectToShow.pixelInset.x + widthStep / 2;
                    shrinkXInset = objectToShow.pixelInset;
                    shrinkXInset.x = shrinkX;
                    objectToShow.pixelInset = shrinkXInset;
                    shrinkY = objectToShow.pixelInset.y + heightStep / 2;
                    shrinkYInset = objectToShow.pixelInset;
                    shrinkYInset.y = shrinkY;
                    objectToShow.pixelInset = shrinkYInset;
                    return Yield(3, new WaitForSeconds(0.05f));
                }
                // Restoring from the snapshot discards any float error left after the same step
                // has been added five times and subtracted five times.
                restoreWidth = originalSize.x;
                restoreWidthInset = objectToShow.pixelInset;
                restoreWidthInset.width = restoreWidth;
                objectToShow.pixelInset = restoreWidthInset;
                restoreHeight = originalSize.y;
                restoreHeightInset = objectToShow.pixelInset;
                restoreHeightInset.height = restoreHeight;
                objectToShow.pixelInset = restoreHeightInset;
                restoreX = originalX;
                restoreXInset = objectToShow.pixelInset;
                restoreXInset.x = restoreX;
                objectToShow.pixelInset = restoreXInset;
                restoreY = originalY;
                restoreYInset = objectToShow.pixelInset;
                restoreYInset.y = restoreY;
                objectToShow.pixelInset = restoreYInset;
                return StartSlideBack();
            }

            /// <summary>
            /// Entry to the slide-back phase, reached straight from the first call or after the
            /// pulse. Because the pulse only runs for "forward", the pulse path never matches
            /// "back" here and ends through Finish.
            /// </summary>
            private bool StartSlideBack()
            {
                if (dir == "back")
                {
                    // Reset so the slide-back gets its full ten ticks.
                    tickCount = 0;
                    return SlideBackStep();
                }
                return Finish();
            }

            /// <summary>
            /// Shrinks the inset one step per tick for ten ticks (0.5 s in all) while keeping it
            /// centred, taking it to 90% of its captured size. A 200x100 inset ends at 180x90 with
            /// x moved right by 10 and y by 5. After that the group moves to y = 10 and the inset
            /// is restored to its snapshot.
            /// </summary>
            private bool SlideBackStep()
            {
                if (tickCount < 10)
                {
                    slideBackWidth = objectToShow.pixelInset.width - widthStep;
                    slideBackWidthInset = objectToShow.pixelInset;
                    slideBackWidthInset.width = slideBackWidth;
                    objectToShow.pixelInset = slideBackWidthInset;
                    slideBackHeight = objectToShow.pixelInset.height - heightStep;
                    slideBackHeightInset = objectToShow.pixelInset;
                    slideBackHeightInset.height = slideBackHeight;
                    objectToShow.pixelInset = slideBackHeightInset;
                    slideBackX = objectToShow.pixelInset.x + widthStep / 2;
                    slideBackXInset = objectToShow.pixelInset;
                    slideBackXInset.x = slideBackX;
                    objectToShow.pixelInset = slideBackXInset;
                    slideBackY = objectToShow.pixelInset.y + heightStep / 2;
                    slideBackYInset = objectToShow.pixelInset;
                    slideBackYInset.y = slideBackY;
                    objectToShow.pixelInset = slideBackYInset;
                    return Yield(4, new WaitForSeconds(0.05f));
                }
                // The group is moved before the inset is reset, so the full-size inset reappears
                // only once the group is at y = 10.
                backY = 10;
                backPosition = objectGroup.position;
                backPosition.y = backY;
                objectGroup.position = backPosition;
                finalWidth = originalSize.x;
                finalWidthInset = objectToShow.pixelInset;
                finalWidthInset.width = finalWidth;
                objectToShow.pixelInset = finalWidthInset;
                finalHeight = originalSize.y;
                finalHeightInset = objectToShow.pixelInset;
                finalHeightInset.height = finalHeight;
                objectToShow.pixelInset = finalHeightInset;
                finalX = originalX;
                finalXInset = objectToShow.pixelInset;
                finalXInset.x = finalX;
                objectToShow.pixelInset = finalXInset;
                finalY = originalY;
                finalYInset = objectToShow.pixelInset;
                finalYInset.y = finalY;
                objectToShow.pixelInset = finalYInset;
                return Finish();
            }

            /// <summary>
            /// Stores state 1 with a default current value. Returning false tells the caller the
            /// sequence has ended, and any later call lands in the state 1 case.
            /// </summary>
            private bool Finish()
            {
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Opens the local high-score group. The generator keeps only the controller and passes it to
    /// each new Enumerator.
    /// </summary>
    [Serializable]
    internal sealed class ShowLocalHighscoresGenerator : GenericGenerator<WaitForSeconds>
    {
        internal GameController controller;

        public ShowLocalHighscoresGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowLocalHighscoresGenerator.Enumerator(controller);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int alpha;

            internal Color buttonColor;

            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            /// <summary>
            /// Runs in two calls. The first shows the group and switches the game mode. One second
            /// later the second call clears MenuButtonPressed, requests scores and ends.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // MenuButtonPressed is cleared only after the wait. The score request then
                        // passes the GMInTheBonus mode value converted to a string.
                        controller.MenuButtonPressed = false;
                        controller.retrieveHighScores(controller.GMInTheBonus.ToString());
                        YieldDefault(1);
                        return false;
                    default:
                        // topEmitter is tested with Unity's object truth test, so fireTopEmitter
                        // is called only when an emitter is assigned.
                        if (controller.topEmitter)
                        {
                            controller.fireTopEmitter(false, "tickets");
                        }
                        controller.enableFields(controller.HighScoresLocalGroup, true);
                        // The back panel's colour is copied, given alpha 0 and written back, since
                        // Color is a struct; the int alpha converts to 0f.
                        alpha = 0;
                        buttonColor = controller.HighScoresLocalButtonBack.color;
                        buttonColor.a = alpha;
                        controller.HighScoresLocalButtonBack.color = buttonColor;
                        controller.slideObject(controller.HighScoresLocalGroup, "forward", true);
                        // The mode is set on the first call, before the one-second wait, so code
                        // reading CurrentGameMode sees GMHighScores while the group slides in.
                        controller.CurrentGameMode = controller.GMHighScores;
                        return Yield(2, new WaitForSeconds(1));
                }
            }
        }
    }

    /// <summary>
    /// Plays a short particle burst on the moving target, with machineType choosing the prize
    /// machine whose effect is used.
    /// </summary>
    [Serializable]
    internal sealed class ShowMovingTargetOverEffectGenerator : GenericGenerator<WaitForSeconds>
    {
        internal int machineType;

        internal GameController controller;

        public ShowMovingTargetOverEffectGenerator(int machineType, GameController self_)
        {
            this.machineType = machineType;
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowMovingTargetOverEffectGenerator.Enumerator(machineType, controller);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int machineType;

            internal GameController controller;

            public Enumerator(int machineType, GameController self_)
            {
                this.machineType = machineType;
                controller = self_;
            }

            /// <summary>
            /// The first call compares machineType with four machine values in turn. A matched
            /// non-normal machine turns emission on, waits 0.3 s and then, in states 2 to 5, turns
            /// emission off and ends. The normal machine and any unmatched value end at once
            /// without touching the emitter.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    // States 2 to 5 differ only in which machine started them, so they share one
                    // stop step.
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        controller.movingTargetParticleEmitter.emit = false;
                        YieldDefault(1);
                        return false;
                    default:
                        if (machineType == controller.prizeMachineNormal)
                        {
                            YieldDefault(1);
                            return false;
                        }

                        if (machineType == controller.prizeMachineOnTheFarm)
                        {
                            controller.movingTargetParticleEmitter.enabled = true;
                            // When setParticleEmitterForMovingTarget returns false, emission is
                            // not started and the sequence ends without waiting, though the
                            // emitter has already been enabled.
                            if (!controller.setParticleEmitterForMovingTarget(machineType))
                            {
                                return false;
                            }
                            controller.movingTargetParticleEmitter.emit = true;
                            // Only the farm machine plays a sound with the burst, at the
                            // controller's sound-effects volume.
                            controller.playAudioClip(controller.cowPieAudio, Vector3.zero, controller.SoundFXVolume, false);
                            return Yield(2, new WaitForSeconds(0.3f));
                        }

                        if (machineType == controller.prizeMachineMummysTomb)
                        {
                            controller.movingTargetParticleEmitter.enabled = true;
                            if (!controller.setParticleEmitterForMovingTarget(machineType))
                            {
                                return false;
                            }
                            controller.movingTargetParticleEmitter.emit = true;
                            return Yield(3, new WaitForSeconds(0.3f));
                        }

                        if (machineType == controller.prizeMachineGraveyard)
                        {
                            controller.movingTargetParticleEmitter.enabled = true;
                            if (!controller.setParticleEmitterForMovingTarget(machineType))
                            {
                                return false;
                            }
                            controller.movingTargetParticleEmitter.emit = true;
                            return Yield(4, new WaitForSeconds(0.3f));
                        }

                        if (machineType == controller.prizeMachineDarkForest)
                        {
                            controller.movingTargetParticleEmitter.enabled = true;
                            if (!controller.setParticleEmitterForMovingTarget(machineType))
                            {
                                return false;
                            }
                            controller.movingTargetParticleEmitter.emit = true;
                            return Yield(5, new WaitForSeconds(0.3f));
                        }

                        YieldDefault(1);
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Slides the message group in, shows a loading notice while news is being fetched, and fills
    /// the group with the news once it is available.
    /// </summary>
    [Serializable]
    internal sealed class ShowNewsGenerator : GenericGenerator<WaitForSeconds>
    {
        internal GameController controller;

        public ShowNewsGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowNewsGenerator.Enumerator(controller);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int waitCount;

            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            /// <summary>
            /// The first call opens the group and waits 0.5 s. State 2 clears MenuButtonPressed and
            /// moves on to the polling code below, and state 3 counts one more poll and checks
            /// again. Polling stops when loadingNews turns false or after 50 polls, which is 0.5 s
            /// plus at most 25 s in all.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        controller.MenuButtonPressed = false;
                        break;
                    case 3:
                        waitCount += 1;
                        break;
                    default:
                        // waitCount is reset here because the enumerator's fields keep their
                        // values between calls.
                        waitCount = default(int);
                        // closeCredits is started as its own coroutine and not waited on, so the
                        // news group slides in while the credits close.
                        if (controller.showingCredits)
                        {
                            controller.StartCoroutine_Auto(controller.closeCredits());
                        }
                        controller.showingNews = true;
                        // A MessageNewsType of "1" is the only case that passes true as the third
                        // argument to enableMessageGroupFields.
                        if (controller.MessageNewsType == "1")
                        {
                            controller.enableMessageGroupFields(true, false, true);
                        }
                        else
                        {
                            controller.enableMessageGroupFields(true, false, false);
                        }
                        controller.StartCoroutine_Auto(controller.slideMessageGroup("forward", false));
                        if (controller.loadingNews)
                        {
                            // While loading, the group shows "Loading..." with "News" as the
                            // seventh argument and no action or texture.
                            controller.setupMessageGroup("Loading...", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "News", string.Empty, null);
                        }
                        return Yield(2, new WaitForSeconds(0.5f));
                }

                // Reached from states 2 and 3. Each pass that finds news still loading waits
                // another 0.5 s under state 3, which adds one to waitCount. When waitCount reaches
                // 50, polling ends even if loading has not finished.
                if (controller.loadingNews && waitCount < 50)
                {
                    return Yield(3, new WaitForSeconds(0.5f));
                }
                // The news content is filled in only if the player is still on the main menu and
                // the news has loaded. After a timeout, or after leaving the menu, the group keeps
                // whatever it showed before.
                if (controller.CurrentGameMode == controller.GMMainMenu && controller.newsLoaded)
                {
                    // The do-not-show-again checkbox is reset to unchecked each time news content
                    // is shown.
                    controller.MessageDoNotShowAgainCheckbox.texture = controller.MessageDoNotShowAgainCheckboxUnchecked;
                    controller.setupMessageGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, controller.MessageNewsAction, controller.MessageNewsTexture);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Shows the message saying the free plays are used up, with the buy action attached.
    /// </summary>
    [Serializable]
    internal sealed class ShowNoMorePlaysMessageGenerator : GenericGenerator<WaitForSeconds>
    {
        internal GameController controller;

        public ShowNoMorePlaysMessageGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowNoMorePlaysMessageGenerator.Enumerator(controller);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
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
                    case 1:
                        return false;
                    case 2:
                        controller.MenuButtonPressed = false;
                        YieldDefault(1);
                        return false;
                    default:
                        // While the flag is set, later runs end at once. This enumerator sets the
                        // flag but does not clear it.
                        if (controller.isShowingNoMorePlaysMessage)
                        {
                            return false;
                        }
                        controller.isShowingNoMorePlaysMessage = true;
                        if (controller.showingCredits)
                        {
                            controller.StartCoroutine_Auto(controller.closeCredits());
                        }
                        // MenuButtonPressed stays true during the one-second slide-in and is
                        // cleared in state 2.
                        controller.MenuButtonPressed = true;
                        controller.enableMessageGroupFields(true, false, false);
                        // The six text lines and the "Buy Game?" heading fill the group, and
                        // controller.BuyAction is passed as the action with no texture.
                        controller.setupMessageGroup("You have no more plays left.", "If you like the free", "version of Arcade Alley Hoops", "please buy the full version", "by touching here.", string.Empty, "Buy Game?", controller.BuyAction, null);
                        controller.StartCoroutine_Auto(controller.slideMessageGroup("forward", false));
                        return Yield(2, new WaitForSeconds(1));
                }
            }
        }
    }

    /// <summary>
    /// Shows the progress wheel at a given height and, if asked, hides it again after a set time.
    /// </summary>
    [Serializable]
    internal sealed class ShowProgressWheelGenerator : GenericGenerator<WaitForSeconds>
    {
        internal bool timedDisplay;

        internal float displayLength;

        internal float wheelYPos;

        internal GameController controller;

        public ShowProgressWheelGenerator(bool timedDisplay, float displayLength, float wheelYPos, GameController self_)
        {
            this.timedDisplay = timedDisplay;
            this.displayLength = displayLength;
            this.wheelYPos = wheelYPos;
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowProgressWheelGenerator.Enumerator(timedDisplay, displayLength, wheelYPos, controller);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal Vector3 wheelPosition;

            internal bool timedDisplay;

            internal float displayLength;

            internal float wheelYPos;

            internal GameController controller;

            public Enumerator(bool timedDisplay, float displayLength, float wheelYPos, GameController self_)
            {
                this.timedDisplay = timedDisplay;
                this.displayLength = displayLength;
                this.wheelYPos = wheelYPos;
                controller = self_;
            }

            /// <summary>
            /// The first call shows the wheel and starts it spinning. With timedDisplay, state 2
            /// runs after displayLength seconds to stop the animation and hide the renderer.
            /// Without it the sequence ends at once and the wheel keeps spinning.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        controller.progressWheelScript.stopAnimation();
                        controller.progressWheel.renderer.enabled = false;
                        YieldDefault(1);
                        return false;
                    default:
                        controller.progressWheel.renderer.enabled = true;
                        // Only y changes, with x and z taken from the wheel's current position.
                        // The position is edited through a copy because it is a struct.
                        wheelPosition = controller.progressWheel.transform.position;
                        wheelPosition.y = wheelYPos;
                        controller.progressWheel.transform.position = wheelPosition;
                        // The animation runs as a coroutine owned by the wheel's own script, so it
                        // keeps going after this sequence ends; stopAnimation in state 2 is what
                        // halts it here.
                        controller.progressWheelScript.StartCoroutine_Auto(controller.progressWheelScript.runAnimation());
                        if (timedDisplay)
                        {
                            return Yield(2, new WaitForSeconds(displayLength));
                        }
                        YieldDefault(1);
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Runs the READY, SET, GO start of a game, flashing the machine between words, then sets the
    /// hoops up for the current mode.
    /// </summary>
    [Serializable]
    internal sealed class ShowTheCountdownGenerator : GenericGenerator<WaitForSeconds>
    {
        internal GameController controller;

        public ShowTheCountdownGenerator(GameController self_)
        {
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowTheCountdownGenerator.Enumerator(controller);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal float countdown;

            internal GameController controller;

            public Enumerator(GameController self_)
            {
                controller = self_;
            }

            /// <summary>
            /// countdown goes 3, 2, 1, 0. For 3 and 2 the word is shown, the machine flashes off
            /// after 0.5 s (state 2) and on again after another 0.5 s (state 3), and state 3 lowers
            /// countdown. At 1, GO is shown and the loop ends in the same call. The mode setup
            /// follows, and states 4 and 5 add one more off-on flash before the lights and mode
            /// message start.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        controller.flashMachine(false);
                        return Yield(3, new WaitForSeconds(0.5f));
                    case 3:
                        controller.flashMachine(true);
                        // Decrementing here and breaking into the loop shows the next word in this
                        // same call.
                        countdown -= 1;
                        break;
                    case 4:
                        controller.flashMachine(false);
                        return Yield(5, new WaitForSeconds(0.5f));
                    case 5:
                        controller.flashMachine(true);
                        // The machine lights are switched on and their game flashing starts,
                        // restartingGame is cleared, and the mode's start message runs as a
                        // coroutine. Any mode other than the two named ones gets the old-school
                        // message.
                        controller.machineLightingScript.setmachineIsOn(true);
                        controller.machineLightingScript.StartCoroutine_Auto(controller.machineLightingScript.flashMachineLightsForGame());
                        controller.restartingGame = false;
                        if (controller.CurrentGameMode == controller.GMThreePointShootout)
                        {
                            controller.StartCoroutine_Auto(controller.flash3PTShootoutMessage(true, string.Empty));
                        }
                        else if (controller.CurrentGameMode == controller.GMInTheBonus)
                        {
                            controller.StartCoroutine_Auto(controller.flashBonusMessage(true));
                        }
                        else
                        {
                            controller.StartCoroutine_Auto(controller.flashOldSchoolMessage(true));
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        // Starting state: the machine is lit and moveHoopsIntoPlace runs as a
                        // separate coroutine while the countdown proceeds.
                        countdown = 3f;
                        controller.flashMachine(true);
                        controller.StartCoroutine_Auto(controller.moveHoopsIntoPlace());
                        break;
                }

                while (countdown > 0)
                {
                    // countdown starts at 3f and only drops by whole ones, so the exact float
                    // comparisons match 3, 2 and 1.
                    if (countdown == 3)
                    {
                        controller.displayStaticMessage(true, "READY", Color.red, false, 0.8f);
                    }
                    else if (countdown == 2)
                    {
                        controller.displayStaticMessage(true, "SET", Color.yellow, false, 0.8f);
                    }
                    else if (countdown == 1)
                    {
                        controller.displayStaticMessage(true, "GO", Color.green, false, 0.8f);
                    }
                    // Only 3 and 2 pause here. At 1, countdown drops to 0 and the loop exits, with
                    // no wait between GO and the mode setup.
                    if (countdown > 1)
                    {
                        return Yield(2, new WaitForSeconds(0.5f));
                    }
                    countdown -= 1;
                }

                // Each block records the mode for the high-score display, sends the matching setup
                // message to the hoops with a mode-specific number, and shows the dark background
                // only when showDarkBackground is set. The OldSchool block first resets
                // oldSchoolGameMode to OSGameModeNormal and passes that value on.
                if (controller.CurrentGameMode == controller.GMThreePointShootout)
                {
                    controller.currentHighScoreDisplay = controller.GMThreePointShootout;
                    controller.sendMessageToHoops("setupForThreePointShootout", false, 1, string.Empty);
                    controller.machineDarkenBackground.renderer.enabled = controller.showDarkBackground;
                }
                if (controller.CurrentGameMode == controller.GMInTheBonus)
                {
                    controller.currentHighScoreDisplay = controller.GMInTheBonus;
                    controller.sendMessageToHoops("setupForInTheBonus", false, 0, string.Empty);
                    controller.machineDarkenBackground.renderer.enabled = controller.showDarkBackground;
                }
                if (controller.CurrentGameMode == controller.GMOldSchool)
                {
                    controller.oldSchoolGameMode = controller.OSGameModeNormal;
                    controller.currentHighScoreDisplay = controller.GMOldSchool;
                    controller.sendMessageToHoops("setupForOldSchool", false, controller.oldSchoolGameMode, string.Empty);
                    controller.machineDarkenBackground.renderer.enabled = controller.showDarkBackground;
                }
                // A final 0.5 s wait leads into one more off-on flash before the play-start
                // effects in state 5.
                return Yield(4, new WaitForSeconds(0.5f));
            }
        }
    }

    /// <summary>
    /// Counts up the ticket totals on the game-over screen with a click per step, then stores the
    /// exact totals.
    /// </summary>
    [Serializable]
    internal sealed class ShowTicketsWonGenerator : GenericGenerator<WaitForSeconds>
    {
        internal int ticketCount;

        internal int startingTicketCount;

        internal GameController controller;

        public ShowTicketsWonGenerator(int ticketCount, int startingTicketCount, GameController self_)
        {
            this.ticketCount = ticketCount;
            this.startingTicketCount = startingTicketCount;
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.ShowTicketsWonGenerator.Enumerator(ticketCount, startingTicketCount, controller);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal int increment;

            internal int steps;

            internal float delay;

            internal string text;

            internal int ticketsThisGame;

            internal int ticketsAllTime;

            internal int step;

            internal int ticketCount;

            internal int startingTicketCount;

            internal GameController controller;

            public Enumerator(int ticketCount, int startingTicketCount, GameController self_)
            {
                this.ticketCount = ticketCount;
                this.startingTicketCount = startingTicketCount;
                controller = self_;
            }

            /// <summary>
            /// The first call picks a step plan and each step then shows both totals, clicks and
            /// waits 0.2 s. State 2 adds the increment, ends if the game total has passed its
            /// target, and otherwise moves to the next step.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Both running totals advance by the same increment, and step counts how
                        // many increments have been applied.
                        ticketsThisGame += increment;
                        ticketsAllTime += increment;
                        if (ticketsThisGame > startingTicketCount + ticketCount)
                        {
                            return FinishTotalling();
                        }
                        step += 1;
                        break;
                    default:
                        increment = default(int);
                        steps = 10;
                        delay = default(float);
                        text = null;
                        ticketsThisGame = startingTicketCount;
                        ticketsAllTime = controller.TotalTicketsAllTime;
                        // isTotallingTickets stays true from here until FinishTotalling clears it.
                        controller.isTotallingTickets = true;
                        // For example, ticketCount 3 gives steps 3 and increment 1, showing start,
                        // start+1 and start+2. ticketCount 57 gives increment 57 / 10 = 5 by
                        // integer division, showing start up to start+45 over ten steps.
                        // FinishTotalling then writes the exact total in both cases. ticketCount 0
                        // gives steps 0 and goes straight to FinishTotalling.
                        if (ticketCount <= 10)
                        {
                            delay = 0.2f;
                            increment = 1;
                            steps = ticketCount;
                        }
                        else
                        {
                            delay = 0.2f;
                            increment = (int)Mathf.Round(ticketCount / steps);
                        }
                        controller.GameOverTotalTicketsThisGame.text = "0";
                        step = 0;
                        break;
                }

                // The step limit ends the count, and the final figures shown come from
                // FinishTotalling rather than from the running values.
                if (step >= steps)
                {
                    return FinishTotalling();
                }
                text = ticketsThisGame.ToString();
                // Numbers with 2, 4 or 6 digits get two leading spaces: 57 is shown as "  57",
                // while 7 and 570 are shown unpadded.
                if (text.Length == 2 || text.Length == 4 || text.Length == 6)
                {
                    text = "  " + text;
                }
                controller.GameOverTotalTicketsThisGame.text = text;
                text = ticketsAllTime.ToString();
                if (text.Length == 2 || text.Length == 4 || text.Length == 6)
                {
                    text = "  " + text;
                }
                controller.GameOverTotalTicketsAllTime.text = text;
                controller.playAudioClip(controller.clickAudio, Vector3.zero, controller.SoundFXVolume, false);
                return Yield(2, new WaitForSeconds(delay));
            }

            /// <summary>
            /// Ends the tally by writing exact totals. The game total becomes startingTicketCount +
            /// ticketCount, and the all-time total grows by ticketCount from the controller's
            /// stored value, not from the running ticketsAllTime.
            /// </summary>
            private bool FinishTotalling()
            {
                controller.playAudioClip(controller.clickAudio, Vector3.zero, controller.SoundFXVolume, false);
                controller.TotalTicketsThisGame = startingTicketCount + ticketCount;
                controller.TotalTicketsAllTime += ticketCount;
                // The all-time total is saved in PlayerPrefs under "TotalTicketsAllTime" so it is
                // kept between sessions.
                PlayerPrefs.SetInt("TotalTicketsAllTime", controller.TotalTicketsAllTime);
                text = controller.TotalTicketsAllTime.ToString();
                if (text.Length == 2 || text.Length == 4 || text.Length == 6)
                {
                    text = "  " + text;
                }
                controller.GameOverTotalTicketsAllTime.text = text;
                text = controller.TotalTicketsThisGame.ToString();
                if (text.Length == 2 || text.Length == 4 || text.Length == 6)
                {
                    text = "  " + text;
                }
                controller.GameOverTotalTicketsThisGame.text = text;
                // The flag is cleared only after both labels hold their final values.
                controller.isTotallingTickets = false;
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Slides the message group forward or back through its SlideIt component and switches the
    /// message dark background around the move.
    /// </summary>
    [Serializable]
    internal sealed class SlideMessageGroupGenerator : GenericGenerator<WaitForSeconds>
    {
        internal string dir;

        internal bool playSoundUponCompletion;

        internal GameController controller;

        public SlideMessageGroupGenerator(string dir, bool playSoundUponCompletion, GameController self_)
        {
            this.dir = dir;
            this.playSoundUponCompletion = playSoundUponCompletion;
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.SlideMessageGroupGenerator.Enumerator(dir, playSoundUponCompletion, controller);
        }

        [Serializable]
        internal sealed class Enumerator : GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator
        {
            internal SlideIt slider;

            internal string dir;

            internal bool playSoundUponCompletion;

            internal GameController controller;

            public Enumerator(string dir, bool playSoundUponCompletion, GameController self_)
            {
                this.dir = dir;
                this.playSoundUponCompletion = playSoundUponCompletion;
                controller = self_;
            }

            /// <summary>
            /// For "back", the slide starts, the message background turns off and the sequence
            /// ends. For "forward", the background turns off, the slide starts, and after 0.5 s
            /// state 2 turns the message background on unless DarkBackground is already on. Any
            /// other dir does nothing.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The message background is turned on only while DarkBackground is off, so
                        // this step never enables both.
                        if (!controller.DarkBackground.enabled)
                        {
                            controller.MessageDarkBackground.enabled = true;
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        // The component is looked up by its type name on each run and cast to
                        // SlideIt.
                        slider = (SlideIt)controller.MessageGroup.GetComponent("SlideIt");
                        if (dir == "back")
                        {
                            // Slides run as coroutines on the SlideIt component, so this sequence
                            // does not wait for the back slide to finish.
                            slider.StartCoroutine_Auto(slider.slideBack(controller.clickAudio, controller.SoundFXVolume, playSoundUponCompletion));
                            controller.MessageDarkBackground.enabled = false;
                        }
                        if (!(dir == "forward"))
                        {
                            YieldDefault(1);
                            return false;
                        }
                        controller.MessageDarkBackground.enabled = false;
                        slider.StartCoroutine_Auto(slider.slideForward(controller.clickAudio, controller.SoundFXVolume, playSoundUponCompletion));
                        return Yield(2, new WaitForSeconds(0.5f));
                }
            }
        }
    }

    [Serializable]
    internal sealed partial class SlideGameOverGroupGenerator : GenericGenerator<WaitForSeconds>
    {
        internal string dirToSlide;

        internal GameController controller;

        /// <summary>
        /// Stores the direction and controller, and GetEnumerator passes both to a new Enumerator
        /// on each call.
        /// </summary>
        public SlideGameOverGroupGenerator(string dirToSlide, GameController self_)
        {
            this.dirToSlide = dirToSlide;
            controller = self_;
        }

        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new GameController.SlideGameOverGroupGenerator.Enumerator(dirToSlide, controller);
        }
    }
}
