public partial class GameController : UnityEngine.MonoBehaviour {
    internal sealed partial class GameNoLongerInBonusGenerator :
        Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        /// <summary>
        /// Each generator keeps the GameController it acts on. All of its work reads and writes
        /// that controller's fields, and it keeps no game state of its own.
        /// </summary>
        internal GameController controller;
        public GameNoLongerInBonusGenerator(GameController self_) => controller = self_;
        /// <summary>
        /// A fresh Enumerator is built on every call. Because of that, each enumeration runs the
        /// whole bonus-end sequence from the start, with its own copy of the working fields.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new Enumerator(controller);
        internal sealed partial class
            Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds
            >, System.Collections.IEnumerator {
            /// <summary>
            /// The working values live in fields instead of locals so they survive between the
            /// waits of runBonusOver. hoopIndex is a float that is cast to int wherever it indexes
            /// hoopScriptArray.
            /// </summary>
            internal float hoopIndex, spellShotBonusPoints, displayTime, rainbowBonusPoints, startX, currentHoopStartX;
            internal int letterIndex, beamHoopIndex;
            internal UnityEngine.Color messageColor;
            internal BallScript ballScript;
            internal UnityEngine.Vector3 hoopPosition, currentHoopPosition;
            internal GameController controller;
            public Enumerator(GameController self_) => controller = self_;
            private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> bonusSteps;

            /// <summary>
            /// runBonusOver is created lazily on the first MoveNext. Each WaitForSeconds it yields
            /// is passed on through Yield(2, ...). Once it is exhausted, YieldDefault(1) and a
            /// false return end the outer sequence.
            /// </summary>
            public override bool MoveNext() {
                if (bonusSteps == null) {
                    bonusSteps = runBonusOver();
                }
                if (bonusSteps.MoveNext()) {
                    return Yield(2, bonusSteps.Current);
                }
                YieldDefault(1);
                return false;
            }

            private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> runBonusOver() {
                // The steps shared by every bonus type come first. They leave bonus mode, block
                // scoring and pausing, reset the ball, clear dragging, silence any bonus audio and
                // pause play. Only after that does the type-specific animation run, so no basket
                // can score while hoops are being reset.
                hoopIndex = default(float);
                controller.gameInBonus = false;
                controller.cannotScoreBasket = true;
                controller.ballImageScriptObj.setBallType(controller.currentDefaultBallType, true);
                controller.disableBalls();
                // This hides the machine darkening layer when showDarkBackground is set and shows
                // it when it isn't. The renderer is set back to showDarkBackground near the end,
                // after every bonus type's branch.
                controller.machineDarkenBackground.renderer.enabled = !controller.showDarkBackground;
                controller.sendMessageToHoops("darkenHoop", false, 0, string.Empty);
                controller.draggingBall = false;
                controller.updatePause(true, false, false);
                // cannotPauseGame stays true through every yield below. It is cleared only at the
                // very end, together with the updatePause(false, ...) call.
                controller.cannotPauseGame = true;
                if (controller.isPlayingBonusAudio) {
                    controller.bonusSoundAudioSource.Pause();
                    controller.isPlayingBonusAudio = false;
                }
                // This forces a full garbage collection here, while play is held by the
                // updatePause call above.
                System.GC.Collect();
                controller.flashingLights = false;
                // Bonus type 1 ends hoop by hoop. Hoops 1 to 5 each start their over-effect, leave
                // bonus mode and play a sound, 0.2 seconds apart. The farm skin swaps in a
                // different sound. After that the crowd reacts, and after 1.5 seconds more every
                // hoop is reset.
                if (controller.bonusType == 1) {
                    controller.StartCoroutine_Auto(controller.checkForAchievementBombsAway());
                    // bonusTotalPoints is replaced by TotalScore minus its old value. With 1200
                    // stored and a TotalScore of 1850 it becomes 650, and that is the number
                    // flashed as bonus points. The cheer or boo below depends on this result being
                    // above zero.
                    controller.bonusTotalPoints = (controller.TotalScore - controller.bonusTotalPoints);
                    controller.StartCoroutine_Auto(
                        controller.flashMessage((controller.bonusTotalPoints + " BONUS PTS!"),
                            2, UnityEngine.Color.green));
                    controller.hoopScriptArray[1].StartCoroutine_Auto(
                        controller.hoopScriptArray[1].showDoubleBonusOverEffect((int)
                            controller.currentMachineSkin));
                    controller.hoopScriptArray[1].inBonus(false);
                    if (controller.currentMachineSkin == controller.prizeMachineOnTheFarm) {
                        controller.playAudioClip(controller.cowPieAudio, UnityEngine.Vector3.zero
                            , controller.SoundFXVolume, false);
                    } else {
                        controller.playAudioClip(controller.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, controller.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    controller.hoopScriptArray[2].StartCoroutine_Auto(
                        controller.hoopScriptArray[2].showDoubleBonusOverEffect((int)
                            controller.currentMachineSkin));
                    controller.hoopScriptArray[2].inBonus(false);
                    if (controller.currentMachineSkin == controller.prizeMachineOnTheFarm) {
                        controller.playAudioClip(controller.cowPieAudio, UnityEngine.Vector3.zero
                            , controller.SoundFXVolume, false);
                    } else {
                        controller.playAudioClip(controller.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, controller.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    controller.hoopScriptArray[3].StartCoroutine_Auto(
                        controller.hoopScriptArray[3].showDoubleBonusOverEffect((int)
                            controller.currentMachineSkin));
                    controller.hoopScriptArray[3].inBonus(false);
                    if (controller.currentMachineSkin == controller.prizeMachineOnTheFarm) {
                        controller.playAudioClip(controller.cowPieAudio, UnityEngine.Vector3.zero
                            , controller.SoundFXVolume, false);
                    } else {
                        controller.playAudioClip(controller.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, controller.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    controller.hoopScriptArray[4].StartCoroutine_Auto(
                        controller.hoopScriptArray[4].showDoubleBonusOverEffect((int)
                            controller.currentMachineSkin));
                    controller.hoopScriptArray[4].inBonus(false);
                    if (controller.currentMachineSkin == controller.prizeMachineOnTheFarm) {
                        controller.playAudioClip(controller.cowPieAudio, UnityEngine.Vector3.zero
                            , controller.SoundFXVolume, false);
                    } else {
                        controller.playAudioClip(controller.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, controller.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    controller.hoopScriptArray[5].StartCoroutine_Auto(
                        controller.hoopScriptArray[5].showDoubleBonusOverEffect((int)
                            controller.currentMachineSkin));
                    controller.hoopScriptArray[5].inBonus(false);
                    if (controller.currentMachineSkin == controller.prizeMachineOnTheFarm) {
                        controller.playAudioClip(controller.cowPieAudio, UnityEngine.Vector3.zero
                            , controller.SoundFXVolume, false);
                    } else {
                        controller.playAudioClip(controller.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, controller.SoundFXVolume, false);
                    }
                    // A result of zero or below gets the boo, so a bonus that earned nothing is
                    // booed.
                    if (controller.bonusTotalPoints > 0) {
                        controller.playAudioClip(controller.crowdCheerAudio, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                    } else {
                        controller.playAudioClip(controller.crowdBoo, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                    }
                    // The hoops are reset only after this pause, so the effects started above have
                    // 1.5 seconds to play before the sirens, baskets and point values change.
                    yield return new UnityEngine.WaitForSeconds(1.5f);
                    controller.sendMessageToHoops("setSirenImage", true, 0, "normal");
                    controller.sendMessageToHoops("resetBasket", false, 0, string.Empty);
                    controller.sendMessageToHoops("resetPointValue", false, 0,
                        string.Empty);
                }
                // Bonus type 2 pays only when spellShotHoopCtr is at least 3. Below that, the
                // player gets the red no-points message and a boo. At 3 or more, the
                // completed-shot bonus is added to TotalScore and the letters are replayed.
                if (controller.bonusType == 2) {
                    spellShotBonusPoints = default(float);
                    if (controller.spellShotHoopCtr < 3) {
                        controller.sendMessageToHoops("darkenHoop", false, 0, string.Empty
                        );
                        controller.playAudioClip(controller.spellShotShotMade,
                            UnityEngine.Vector3.zero, controller.SoundFXVolume, false);
                        controller.bonusSoundAudioSource.Pause();
                        controller.displayStaticMessage(true, "NO BONUS PTS!",
                            UnityEngine.Color.red, false, 0);
                        controller.playAudioClip(controller.crowdBoo, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        yield return new UnityEngine.WaitForSeconds(1.5f);
                    } else {
                        // The completed bonus is added to TotalScore once, and the same amount is
                        // copied into spellShotBonusPoints for the flashing total. The score is
                        // added here, but the display is refreshed only later, by updateScore
                        // after the letter replay.
                        controller.TotalScore = (controller.TotalScore + controller.spellShotCompletedBonus);
                        spellShotBonusPoints += controller.spellShotCompletedBonus;
                        hoopIndex = 1;
                        // hoopIndex is a float used as a loop counter and cast to int for indexing; the
                        // loop covers hoops 1 to 5.
                        for (; hoopIndex < 6; hoopIndex += 1) { controller.hoopScriptArray[(int)hoopIndex].darkenHoop(); }
                        yield return new UnityEngine.WaitForSeconds(1);
                        // The letters are replayed in the order of spellShotLetterArray. For each
                        // letter, every hoop showing that letter is lightened, with 0.3 seconds
                        // between hoops. If two hoops carry the same letter, both light up. A
                        // letter that no hoop shows adds no delay.
                        for (letterIndex = 0; letterIndex < controller.spellShotLetterArray.Length; letterIndex++) {
                            for (hoopIndex = 1; hoopIndex < 6; hoopIndex += 1) {
                                if (controller.hoopScriptArray[(int)hoopIndex].currentSpellShotLetter ==
                                    controller.spellShotLetterArray[letterIndex]) {
                                    controller.hoopScriptArray[(int)hoopIndex].lightenHoop();
                                    controller.playAudioClip(controller.doubleBonusBasketMadeSound,
                                        UnityEngine.Vector3.zero, controller.SoundFXVolume, false);
                                    yield return new UnityEngine.WaitForSeconds(0.3f);
                                }
                            }
                        }
                        controller.playAudioClip(controller.spellShotShotMade, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        controller.updateScore();
                        controller.StartCoroutine_Auto(controller.flashSpellShotBonus(spellShotBonusPoints));
                        controller.playAudioClip(controller.crowdCheerAudio, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        yield return new UnityEngine.WaitForSeconds(1.5f);
                    }
                    // Both spell-shot outcomes join here. The sirens go to the unlit image, not
                    // the normal one used by the other bonus types, and then the baskets are
                    // reset.
                    controller.sendMessageToHoops("setSirenImage", true, 0, "unlit");
                    controller.sendMessageToHoops("resetBasket", false, 0, string.Empty);
                    controller.sendMessageToHoops("resetPointValue", false, 0,
                        string.Empty);
                    hoopIndex = 1;
                    // The loop's step expression calls moveBasketOutOfSight with false, false
                    // before hoopIndex is incremented. So each hoop from 1 to 5 is first darkened
                    // in the body and then moved, one hoop at a time.
                    for (; hoopIndex < 6;
                        controller.hoopScriptArray[(int)hoopIndex].moveBasketOutOfSight(false,
                            false, 0.08f), hoopIndex += 1) {
                        controller.hoopScriptArray[(int)hoopIndex].darkenHoop();
                    }
                    yield return new UnityEngine.WaitForSeconds(1);
                }
                // Bonus type 3 works the same way as type 1 for points: bonusTotalPoints becomes
                // the difference from TotalScore. In this branch the current hoop, curHoopNo, is
                // handled apart from the other four.
                if (controller.bonusType == 3) {
                    controller.bonusTotalPoints = (controller.TotalScore - controller.bonusTotalPoints);
                    controller.StartCoroutine_Auto(
                        controller.showMovingTargetOverEffect((int)controller.currentMachineSkin));
                    hoopIndex = 1;
                    // Every hoop except curHoopNo stops moving sideways and is moved out of sight
                    // with true, true. Its x is then snapped back to startPosition.x while y and z
                    // are kept. The float hoopIndex is compared directly with curHoopNo here.
                    for (; hoopIndex < 6;
                        hoopIndex += 1) {
                        if (hoopIndex != controller.curHoopNo) {
                            controller.hoopScriptArray[(int)hoopIndex].movingBasketHorizontal = false;
                            controller.hoopScriptArray[(int)hoopIndex].moveBasketOutOfSight(true,
                                true, 0.08f);
                            startX = controller.hoopScriptArray[(int)hoopIndex].startPosition.x;
                            // Vector3 is a struct, so position is read into a copy, the x is
                            // changed, and the whole vector is written back. Changing
                            // myTransform.position.x in place would not compile.
                            hoopPosition = controller.hoopScriptArray[(int)hoopIndex].myTransform.position;
                            hoopPosition.x = startX;
                            controller.hoopScriptArray[(int)hoopIndex].myTransform.position = hoopPosition;
                        }
                    }
                    // The current hoop's scoring is turned off before it is darkened and moved. A
                    // ball still in flight can't count against it while the reset runs.
                    controller.hoopScriptArray[(int)controller.curHoopNo].canScoreBasket = false;
                    controller.sendMessageToHoops("darkenHoop", false, 0, string.Empty);
                    controller.hoopScriptArray[(int)controller.curHoopNo].movingBasketHorizontal =
                        false;
                    controller.StartCoroutine_Auto(
                        controller.flashMessage((controller.bonusTotalPoints + " BONUS PTS!"),
                            3, UnityEngine.Color.green));
                    controller.hoopScriptArray[(int)controller.curHoopNo].darkenHoop();
                    controller.hoopScriptArray[(int)controller.curHoopNo].moveBasketOutOfSight(true,
                        false, 0.08f);
                    if (controller.bonusTotalPoints > 0) {
                        controller.playAudioClip(controller.crowdCheerAudio, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                    } else {
                        controller.playAudioClip(controller.crowdBoo, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(1.5f);
                    controller.hoopScriptArray[(int)controller.curHoopNo].setBackboardImage(
                        "unlit");
                    // The current hoop gets the same x snap-back as the others. It happens only
                    // after the 1.5-second wait, so it is moved out of sight first and then
                    // returned to its start x.
                    currentHoopStartX = controller.hoopScriptArray[(int)controller.curHoopNo].startPosition.x;
                    currentHoopPosition = controller.hoopScriptArray[(int)controller.curHoopNo].myTransform.position;
                    currentHoopPosition.x = currentHoopStartX;
                    controller.hoopScriptArray[(int)controller.curHoopNo].myTransform.position = currentHoopPosition;
                    controller.bonusSoundAudioSource.Pause();
                    controller.isPlayingBonusAudio = false;
                    controller.sendMessageToHoops("setSirenImage", true, 0, "normal");
                    controller.sendMessageToHoops("resetBasket", false, 0, string.Empty);
                    controller.sendMessageToHoops("resetPointValue", false, 0,
                        string.Empty);
                    controller.sendMessageToHoops("darkenHoop", false, 0, string.Empty);
                    // Only this branch turns gameLighting back on before all five baskets are
                    // moved back with false, false.
                    controller.gameLighting.enabled = true;
                    hoopIndex = 1;
                    for (; hoopIndex < 6; hoopIndex += 1) {
                        controller.hoopScriptArray[(int)hoopIndex].moveBasketOutOfSight(false, false, 0.08f);
                    }
                    yield return new UnityEngine.WaitForSeconds(1);
                }
                // Bonus type 4 needs rainbowHoopCtr to reach 5 before it pays. The failed case
                // turns off beams, disables baskets, unlights sirens and shows the no-points
                // message. The paid case adds rainbowCompletedBonus, replays the beams and then
                // clears them.
                if (controller.bonusType == 4) {
                    controller.bonusSoundAudioSource.Pause();
                    controller.isPlayingBonusAudio = false;
                    displayTime = default(float);
                    yield return new UnityEngine.WaitForSeconds(0.1f);
                    if (controller.rainbowHoopCtr <
                        5) {
                        controller.playAudioClip(controller.crowdBoo, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        controller.hoopScriptArray[1].setRainbowBeam(false);
                        controller.hoopScriptArray[2].setRainbowBeam(false);
                        controller.hoopScriptArray[3].setRainbowBeam(false);
                        controller.hoopScriptArray[4].setRainbowBeam(false);
                        controller.sendMessageToHoops("disableBasket", false, 0,
                            string.Empty);
                        controller.sendMessageToHoops("setSirenImage", true, 0, "unlit");
                        controller.displayStaticMessage(true, "NO BONUS PTS!",
                            UnityEngine.Color.red, false, 0);
                        displayTime = 1.5f;
                    } else {
                        rainbowBonusPoints = default(float);
                        messageColor = UnityEngine.Color.green;
                        // rainbowCompletedBonus is added to TotalScore, and the same amount is
                        // shown as the message. The message is displayed before updateScore, and
                        // both happen before any beam animation.
                        controller.TotalScore = (controller.TotalScore +
                            controller.rainbowCompletedBonus);
                        rainbowBonusPoints += controller.rainbowCompletedBonus;
                        controller.displayStaticMessage(true,
                            (rainbowBonusPoints + " BONUS PTS!"), messageColor, false, 0);
                        controller.updateScore();
                        controller.playAudioClip(controller.bonusRainbowCompleted,
                            UnityEngine.Vector3.zero, controller.SoundFXVolume, false);
                        yield return new UnityEngine.WaitForSeconds(0.5f);
                        // All five beams are cleared first so that the replay below starts from
                        // none lit.
                        controller.hoopScriptArray[1].setRainbowBeam(false);
                        controller.hoopScriptArray[2].setRainbowBeam(false);
                        controller.hoopScriptArray[3].setRainbowBeam(false);
                        controller.hoopScriptArray[4].setRainbowBeam(false);
                        controller.hoopScriptArray[5].setRainbowBeam(false);
                        // Beams relight one by one for hoops 1 up to rainbowHoopCtr inclusive,
                        // 0.25 seconds apart. With a count of 5 this is five beams and adds 1.25
                        // to displayTime.
                        for (beamHoopIndex = 1; beamHoopIndex < controller.rainbowHoopCtr + 1; beamHoopIndex++) {
                            controller.hoopScriptArray[beamHoopIndex].setRainbowBeam(true);
                            yield return new UnityEngine.WaitForSeconds(0.25f);
                            displayTime += 0.25f;
                        }
                        // The cheer plays only after every beam has relit. With rainbowHoopCtr at
                        // 5 that is about 1.25 seconds after the first relight.
                        controller.playAudioClip(controller.crowdCheerAudio, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        yield return new UnityEngine.WaitForSeconds(0.5f);
                        controller.hoopScriptArray[1].setRainbowBeam(false);
                        controller.hoopScriptArray[2].setRainbowBeam(false);
                        controller.hoopScriptArray[3].setRainbowBeam(false);
                        controller.hoopScriptArray[4].setRainbowBeam(false);
                        controller.hoopScriptArray[5].setRainbowBeam(false);
                    }
                    // Both rainbow outcomes join here. They wait 0.5 seconds, bring all five
                    // baskets back with false, false, wait 0.5 seconds more, and then reset the
                    // sirens, baskets and point values.
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    hoopIndex = 1;
                    for (; hoopIndex < 6; hoopIndex += 1) {
                        controller.hoopScriptArray[(int)hoopIndex].moveBasketOutOfSight(false, false, 0.08f);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    controller.sendMessageToHoops("setSirenImage", true, 0, "normal");
                    controller.sendMessageToHoops("resetBasket", false, 0, string.Empty);
                    controller.sendMessageToHoops("resetPointValue", false, 0,
                        string.Empty);
                }
                // From here on the code runs for every bonus type, and also when bonusType matches
                // none of the four. The darkening layer is set back to showDarkBackground, which
                // reverses the earlier flip.
                controller.machineDarkenBackground.renderer.enabled =
                    controller.showDarkBackground;
                controller.sendMessageToHoops("setupForInTheBonus", false, 0,
                    string.Empty);
                // The type's closing jingle plays only while more than 1 second is left.
                // restartGameBackgroundSound gets the clip's length, so background sound resumes
                // once the jingle has had time to finish.
                if (controller.timeLeft > 1) {
                    if (controller.bonusType == 1) {
                        controller.playAudioClip(controller.bonus1Audio, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        controller.StartCoroutine_Auto(
                            controller.restartGameBackgroundSound(
                                controller.bonus1Audio.length));
                    }
                    if (controller.bonusType == 2) {
                        controller.playAudioClip(controller.bonus2Audio, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        controller.StartCoroutine_Auto(
                            controller.restartGameBackgroundSound(
                                controller.bonus2Audio.length));
                    }
                    if (controller.bonusType == 3) {
                        controller.playAudioClip(controller.bonus3Audio, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        controller.StartCoroutine_Auto(
                            controller.restartGameBackgroundSound(
                                controller.bonus3Audio.length));
                    }
                    if (controller.bonusType == 4) {
                        controller.playAudioClip(controller.bonus4Audio, UnityEngine.Vector3.zero,
                            controller.SoundFXVolume, false);
                        controller.StartCoroutine_Auto(
                            controller.restartGameBackgroundSound(
                                controller.bonus4Audio.length));
                    }
                }
                // A game that is being restarted skips both messages. Otherwise the choice rests
                // on timeLeft alone. With 0.5 seconds left there is no jingle above, but the bonus
                // message still flashes. With 0 or less, GAME OVER is shown instead.
                if (!controller.restartingGame) {
                    if (controller.timeLeft > 0) {
                        controller.StartCoroutine_Auto(controller.flashBonusMessage(true));
                    } else {
                        controller.displayStaticMessage(true, "GAME OVER",
                            UnityEngine.Color.white, false, 0);
                    }
                }
                // ballScript is passed as null on purpose to the achievement check, along with the final
                // TotalScore.
                ballScript = null;
                // The achievement check starts before play is unpaused. It is given the TotalScore
                // as it stands after any bonus added above.
                controller.StartCoroutine_Auto(controller.checkForAchievement(controller.TotalScore, ballScript,
                    false));
                // Pausing and scoring are allowed again only as the last steps. They stay blocked
                // through every wait above, so the hoop resets can't be disturbed.
                controller.updatePause(false, false, false);
                controller.cannotPauseGame = false;
                controller.cannotScoreBasket = false;
            }
        }
    }

    /// <summary>
    /// The news panel is loaded by starting the retrieval coroutine on PHPScript and then polling
    /// the loadingNews and retrievingNewTexture flags. Every path that gives up fills the panel
    /// with the default news action and texture, with IDs set to "0". All of those paths set
    /// newsLoaded to true and loadingNews to false, so callers see a finished load either way.
    /// </summary>
    [System.Serializable]
    internal sealed class LoadNewsGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public LoadNewsGenerator(GameController self_) => controller = self_;

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            // Nothing is loaded while an automatic message or the holiday message is showing.
            // loadingNews and newsLoaded stay as they were.
            if (controller.showingAutoMessage || controller.showingHappyHolidaysMessage) {
                yield break;
            }
            controller.loadingNews = true;
            // With no network reachable, the default panel is set up at once and no request is
            // started.
            if ((UnityEngine.Application.internetReachability) ==
                (UnityEngine.NetworkReachability.NotReachable)) {
                controller.MessageAction = controller.MessageNewsAction;
                controller.MessageNewsItemID = "0";
                controller.MessageNewsType = "0";
                controller.MessageTexture.texture = controller.MessageNewsTexture;
                controller.setupMessageGroup(string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty, controller.MessageNewsAction,
                    controller.MessageTexture.texture);
                controller.newsLoaded = true;
                controller.loadingNews = false;
                yield break;
            }
            // Both flags are cleared before the retrieval starts. The loops below then wait for
            // loadingNews and retrievingNewTexture to change, and afterwards check whether
            // newsLoaded became true.
            controller.newsLoaded = false;
            controller.retrievingNewTexture = false;
            controller.PHPScript.StartCoroutine_Auto(controller.PHPScript.retrieveNewsInfo(
            ));
            // realtimeSinceStartup is unaffected by Time.timeScale, so the timeouts still run
            // while the game is paused.
            float startTime = (UnityEngine.Time.realtimeSinceStartup);
            while (controller.loadingNews) {
                // The 10-second limit covers the info request. It is measured from startTime and
                // checked every 0.5 seconds, so it can run up to half a second past 10.
                if (startTime + 10 < (UnityEngine.Time.realtimeSinceStartup)) {
                    controller.MessageAction = controller.MessageNewsAction;
                    controller.MessageNewsItemID = "0";
                    controller.MessageNewsType = "0";
                    controller.MessageTexture.texture = controller.MessageNewsTexture;
                    controller.setupMessageGroup(string.Empty, string.Empty,
                        string.Empty, string.Empty, string.Empty,
                        string.Empty, string.Empty, controller.MessageAction,
                        controller.MessageTexture.texture);
                    controller.newsLoaded = true;
                    controller.loadingNews = false;
                    controller.MenuButtonPressed = false;
                    yield break;
                }
                yield return new UnityEngine.WaitForSeconds(0.5f);
            }
            while (controller.retrievingNewTexture) {
                // This limit is also measured from startTime, not from the end of the first loop.
                // With a start at 100 seconds, the info wait gives up after 110 and the texture
                // wait after 115. That leaves the texture at most 5 seconds beyond a slow info
                // request.
                if (startTime + 15 < (UnityEngine.Time.realtimeSinceStartup)) {
                    controller.MessageAction = controller.MessageNewsAction;
                    controller.MessageNewsItemID = "0";
                    controller.MessageNewsType = "0";
                    controller.MessageTexture.texture = controller.MessageNewsTexture;
                    controller.setupMessageGroup(string.Empty, string.Empty,
                        string.Empty, string.Empty, string.Empty,
                        string.Empty, string.Empty, controller.MessageAction,
                        controller.MessageTexture.texture);
                    controller.newsLoaded = true;
                    controller.loadingNews = false;
                    controller.MenuButtonPressed = false;
                    yield break;
                }
                yield return new UnityEngine.WaitForSeconds(0.5f);
            }
            // If both waits ended normally but nothing set newsLoaded, the default panel is used.
            // Unlike the timeout paths, this one leaves MenuButtonPressed as it is.
            if (!controller.newsLoaded) {
                controller.MessageAction = controller.MessageNewsAction;
                controller.MessageNewsItemID = "0";
                controller.MessageNewsType = "0";
                controller.MessageTexture.texture = controller.MessageNewsTexture;
                controller.setupMessageGroup(string.Empty, string.Empty,
                    string.Empty, string.Empty, string.Empty,
                    string.Empty, string.Empty, controller.MessageAction,
                    controller.MessageTexture.texture);
                controller.newsLoaded = true;
                controller.loadingNews = false;
            }
        }
    }

    /// <summary>
    /// The ad banner is polled every 0.25 seconds by a loop that runs while stopChecking is false.
    /// The banner is shown once the ad class reports a loaded ad and hidden when it reports none.
    /// While none is loaded, a new ad is requested at most once every 2 seconds. A reported click
    /// is handed to mobclixAdClicked, and then the click flag is cleared and another ad is
    /// requested.
    /// </summary>
    [System.Serializable]
    internal sealed class MonitorForMobclixAdClickGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public MonitorForMobclixAdClickGenerator(GameController self_) => controller = self_;

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            bool stopChecking = default(bool);
            float lastAdRequestTime = default(float);
            // stopChecking starts false and is assigned nowhere in this loop.
            while (!stopChecking) {
                if (MobclixAndroid.adWasLoaded && !controller.mobclixIsVisible) {
                    controller.setMobclixVisible(true);
                } else if (!MobclixAndroid.adWasLoaded) {
                    if (controller.mobclixIsVisible) {
                        controller.setMobclixVisible(false);
                    }
                    // lastAdRequestTime starts at 0, so the first request goes out once
                    // realtimeSinceStartup passes 2. After a request at 10.0, the next can't go
                    // out until after 12.0.
                    if ((UnityEngine.Time.realtimeSinceStartup) >
                        lastAdRequestTime + 2) {
                        MobclixAndroid.getAd();
                        lastAdRequestTime =
                            (UnityEngine.Time.realtimeSinceStartup);
                    }
                }
                // The click flag is cleared right after the handler runs, so one click is handled
                // once. The request that follows replaces the clicked ad.
                if (MobclixAndroid.adWasClicked) {
                    controller.mobclixAdClicked();
                    MobclixAndroid.adWasClicked = false;
                    MobclixAndroid.getAd();
                }
                yield return new UnityEngine.WaitForSeconds(0.25f);
            }
        }
    }

    /// <summary>
    /// The static reward string is polled every 0.5 seconds for as long as keepChecking stays true,
    /// and it always does. A reward with exactly four comma-separated parts and a numeric second
    /// part is turned into tickets. In normal play the tickets are added to TotalTicketsAllTime. On
    /// the game-over screen they are shown through showTicketsWon instead. The reward string is
    /// cleared only after a four-part reward has been handled.
    /// </summary>
    [System.Serializable]
    internal sealed class MonitorForBrandedMomentsGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public MonitorForBrandedMomentsGenerator(GameController self_) => controller = self_;

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            bool keepChecking = true;
            while (keepChecking) {
                if (Kiip.rewardContent != string.Empty) {
                    // The reward is split on a comma. For example, "a,25,b,c" gives four parts,
                    // and "25" is the ticket count.
                    string[] rewardParts = Kiip.rewardContent.Split(","[0]);
                    // A string that doesn't split into four parts is left in place. It is split
                    // again on each 0.5-second pass until it changes.
                    if (rewardParts.Length == 4) {
                        string ticketCount = rewardParts[1];
                        // A four-part reward whose second part isn't numeric grants nothing, but
                        // it is still cleared below.
                        if (controller.isNumeric(ticketCount)) {
                            // The code waits, in 0.05-second steps, until no ticket totalling is
                            // running. This keeps it from adding to TotalTicketsAllTime while a
                            // total is being counted.
                            while (controller.isTotallingTickets) {
                                yield return new UnityEngine.WaitForSeconds(0.05f);
                            }
                            if (controller.CurrentGameMode != controller.GMGameOver) {
                                controller.TotalTicketsAllTime =
                                    (controller.TotalTicketsAllTime +
                                     UnityScript.Lang.UnityBuiltins.parseInt(ticketCount));
                            } else {
                                // On the game-over screen, menu input is blocked for the 2 seconds
                                // of the ticket display and then released. In this branch the
                                // tickets go to showTicketsWon, and TotalTicketsAllTime is not
                                // changed here.
                                controller.MenuButtonPressed = true;
                                controller.StartCoroutine_Auto(
                                    controller.showTicketsWon(
                                        UnityScript.Lang.UnityBuiltins.parseInt(
                                            ticketCount), 0));
                                yield return new UnityEngine.WaitForSeconds(2);
                                controller.MenuButtonPressed = false;
                            }
                        }
                        Kiip.rewardContent = string.Empty;
                    }
                }
                yield return new UnityEngine.WaitForSeconds(0.5f);
            }
        }
    }

    /// <summary>
    /// The hoop baskets are brought back into view. In three-point mode only the basket numbered 1
    /// is shown, and this happens at once. In every other mode all five are revealed from the
    /// centre outward in three waves, 0.3 seconds apart: hoop 3, then 1 and 5, then 2 and 4.
    /// </summary>
    [System.Serializable]
    internal sealed class MoveHoopsIntoPlaceGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public MoveHoopsIntoPlaceGenerator(GameController self_) => controller = self_;

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            if (controller.CurrentGameMode == controller.GMThreePointShootout) {
                // cur3PtHoopNo is reset to 1 before the loop. Only hoops whose
                // threePointBasketNumber equals 1 are moved, and none is moved if no hoop carries
                // that number.
                controller.cur3PtHoopNo = 1;
                int hoopNo = 1;
                for (; hoopNo < 6;
                    hoopNo++) {
                    if (controller.hoopScriptArray[hoopNo].threePointBasketNumber ==
                        controller.cur3PtHoopNo) {
                        controller.hoopScriptArray[hoopNo].moveBasketOutOfSight(false, false,
                            0.08f);
                    }
                }
                yield break;
            }

            controller.hoopScriptArray[3].moveBasketOutOfSight(false, false, 0.08f);
            yield return new UnityEngine.WaitForSeconds(0.3f);
            controller.hoopScriptArray[1].moveBasketOutOfSight(false, false,
                0.08f);
            controller.hoopScriptArray[5].moveBasketOutOfSight(false, false,
                0.08f);
            yield return new UnityEngine.WaitForSeconds(0.3f);
            controller.hoopScriptArray[2].moveBasketOutOfSight(false, false,
                0.08f);
            controller.hoopScriptArray[4].moveBasketOutOfSight(false, false,
                0.08f);
        }
    }

    /// <summary>
    /// A game is restarted from the pause menu. The pause buttons are slid away and disabled, the
    /// current game is ended, the mode saved at pause is restored and a progress wheel is shown.
    /// After 1.3 seconds a new game is started and the darkened overlay is hidden.
    /// </summary>
    [System.Serializable]
    internal sealed class RestartGameGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public RestartGameGenerator(GameController self_) => controller = self_;

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            controller.StartCoroutine_Auto(controller.slideGamePausedButtons("back"));
            controller.enableFields(controller.GamePausedGroup, false);
            controller.GamePauseButton.enabled = false;
            // restartingGame is set before gameIsOver is started. That way, any code that checks
            // this flag, including the bonus-end sequence's final message step, sees the restart
            // already in progress.
            controller.restartingGame = true;
            controller.StartCoroutine_Auto(controller.gameIsOver(true, false));
            controller.gameIsPaused = false;
            // The mode held during the pause is put back, so the game no longer reports a paused
            // mode while the restart runs.
            controller.CurrentGameMode = controller.holdGameModeForPause;
            controller.displayStaticMessage(false, "RESTARTING", UnityEngine.Color.yellow
                , false, 0);
            controller.setBackgroundAlpha(controller.DarkBackground, 0.5f);
            controller.DarkBackground.enabled = true;
            controller.StartCoroutine_Auto(controller.showProgressWheel(true, 1.2f, 1));
            // The wait is 1.3 seconds, slightly longer than the 1.2 passed to showProgressWheel,
            // so that call's 1.2-second span ends before startNewGame is started.
            yield return new UnityEngine.WaitForSeconds(1.3f);
            controller.StartCoroutine_Auto(controller.startNewGame(false));
            controller.MenuButtonPressed = false;
            // The pause group is disabled a second time after startNewGame is started, as the last
            // step before the dark overlay is hidden.
            controller.enableFields(controller.GamePausedGroup, false);
            controller.DarkBackground.enabled = false;
        }
    }

    [System.Serializable]
    internal sealed partial class RestartGameBackgroundSoundGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        /// <summary>
        /// delayTime holds the number of seconds to wait before background sound resumes. The
        /// bonus-end sequence fills it with the length of the jingle it has just played.
        /// </summary>
        internal float delayTime;
        internal GameController controller;
        public RestartGameBackgroundSoundGenerator(float delayTime, GameController self_) {
            this.delayTime = delayTime;
            controller = self_;
        }
    }
}
