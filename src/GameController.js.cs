public partial class GameController : UnityEngine.MonoBehaviour {
    internal sealed partial class cs :
        Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController qz;
        public cs(GameController self_) => qz = self_;
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new ct(qz);
        internal sealed partial class
            ct : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds
            >, System.Collections.IEnumerator {
            internal float qm, qn, qp, qq, qu, qw;
            internal int qo, qs;
            internal UnityEngine.Color qr;
            internal BallScript qt;
            internal UnityEngine.Vector3 qv, qx;
            internal GameController qy;
            public ct(GameController self_) => qy = self_;
            private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> bonusSteps;

            public override bool MoveNext() {
                // The step iterator is created on the first MoveNext only, so the whole sequence
                // starts when the coroutine first runs, not when this object is built.
                if (bonusSteps == null) {
                    bonusSteps = runBonusOver();
                }
                // Each MoveNext advances the wrapped iterator by one step and passes on its wait,
                // so the bonus-over sequence runs inside this generator's Yield/YieldDefault
                // protocol.
                if (bonusSteps.MoveNext()) {
                    return Yield(2, bonusSteps.Current);
                }
                // YieldDefault followed by false ends the coroutine once the wrapped iterator has
                // no more steps.
                YieldDefault(1);
                return false;
            }

            private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> runBonusOver() {
                qm = default(float);
                qy.gameInBonus = false;
                qy.cannotScoreBasket = true;
                qy.ballImageScriptObj.setBallType(qy.currentDefaultBallType, true);
                qy.disableBalls();
                // The dark background is shown inverted from its setting during the sequence and
                // set back to showDarkBackground just before the bonus jingle.
                qy.machineDarkenBackground.renderer.enabled = !qy.showDarkBackground;
                qy.sendMessageToHoops("darkenHoop", false, 0, string.Empty);
                qy.draggingBall = false;
                // Pausing and blocking scoring and pausing here keeps the player out of play
                // during the staged waits. All three are released together at the very end, after
                // every bonus branch has finished.
                qy.updatePause(true, false, false);
                qy.cannotPauseGame = true;
                if (qy.isPlayingBonusAudio) {
                    qy.bonusSoundAudioSource.Pause();
                    qy.isPlayingBonusAudio = false;
                }
                // A collection is forced while the game is paused and scoring is blocked, where a
                // stall is not seen mid-play.
                System.GC.Collect();
                qy.flashingLights = false;
                if (qy.bonusType == 1) {
                    qy.StartCoroutine_Auto(qy.checkForAchievementBombsAway());
                    // bonusTotalPoints is reused: going in it is taken from TotalScore, coming out
                    // it holds the difference. If it held the score at bonus start, 1200, and
                    // TotalScore is now 1500, it becomes 300 and the message reads "300 BONUS
                    // PTS!".
                    qy.bonusTotalPoints = (qy.TotalScore - qy.bonusTotalPoints);
                    qy.StartCoroutine_Auto(
                        qy.flashMessage((qy.bonusTotalPoints + " BONUS PTS!"),
                            2, UnityEngine.Color.green));
                    qy.hoopScriptArray[1].StartCoroutine_Auto(
                        qy.hoopScriptArray[1].showDoubleBonusOverEffect((int)
                            qy.currentMachineSkin));
                    qy.hoopScriptArray[1].inBonus(false);
                    if (qy.currentMachineSkin == qy.prizeMachineOnTheFarm) {
                        qy.playAudioClip(qy.cowPieAudio, UnityEngine.Vector3.zero
                            , qy.SoundFXVolume, false);
                    } else {
                        qy.playAudioClip(qy.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, qy.SoundFXVolume, false);
                    }
                    // The five hoops, indices 1 to 5, are closed one after another with 0.2
                    // seconds between them, so the effect runs across the machine. Index 0 is
                    // never touched here.
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    qy.hoopScriptArray[2].StartCoroutine_Auto(
                        qy.hoopScriptArray[2].showDoubleBonusOverEffect((int)
                            qy.currentMachineSkin));
                    qy.hoopScriptArray[2].inBonus(false);
                    if (qy.currentMachineSkin == qy.prizeMachineOnTheFarm) {
                        qy.playAudioClip(qy.cowPieAudio, UnityEngine.Vector3.zero
                            , qy.SoundFXVolume, false);
                    } else {
                        qy.playAudioClip(qy.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, qy.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    qy.hoopScriptArray[3].StartCoroutine_Auto(
                        qy.hoopScriptArray[3].showDoubleBonusOverEffect((int)
                            qy.currentMachineSkin));
                    qy.hoopScriptArray[3].inBonus(false);
                    if (qy.currentMachineSkin == qy.prizeMachineOnTheFarm) {
                        qy.playAudioClip(qy.cowPieAudio, UnityEngine.Vector3.zero
                            , qy.SoundFXVolume, false);
                    } else {
                        qy.playAudioClip(qy.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, qy.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    qy.hoopScriptArray[4].StartCoroutine_Auto(
                        qy.hoopScriptArray[4].showDoubleBonusOverEffect((int)
                            qy.currentMachineSkin));
                    qy.hoopScriptArray[4].inBonus(false);
                    if (qy.currentMachineSkin == qy.prizeMachineOnTheFarm) {
                        qy.playAudioClip(qy.cowPieAudio, UnityEngine.Vector3.zero
                            , qy.SoundFXVolume, false);
                    } else {
                        qy.playAudioClip(qy.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, qy.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.2f);
                    qy.hoopScriptArray[5].StartCoroutine_Auto(
                        qy.hoopScriptArray[5].showDoubleBonusOverEffect((int)
                            qy.currentMachineSkin));
                    qy.hoopScriptArray[5].inBonus(false);
                    if (qy.currentMachineSkin == qy.prizeMachineOnTheFarm) {
                        qy.playAudioClip(qy.cowPieAudio, UnityEngine.Vector3.zero
                            , qy.SoundFXVolume, false);
                    } else {
                        qy.playAudioClip(qy.doubleBonusBasketMadeSound,
                            UnityEngine.Vector3.zero, qy.SoundFXVolume, false);
                    }
                    // Zero or negative bonus points get the boo; only a positive total gets the
                    // cheer.
                    if (qy.bonusTotalPoints > 0) {
                        qy.playAudioClip(qy.crowdCheerAudio, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                    } else {
                        qy.playAudioClip(qy.crowdBoo, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(1.5f);
                    qy.sendMessageToHoops("setSirenImage", true, 0, "normal");
                    qy.sendMessageToHoops("resetBasket", false, 0, string.Empty);
                    qy.sendMessageToHoops("resetPointValue", false, 0,
                        string.Empty);
                }
                if (qy.bonusType == 2) {
                    qn = default(float);
                    // Spell-shot pays nothing unless at least three hoops were reached; with 3 or
                    // more the fixed spellShotCompletedBonus is added once.
                    if (qy.spellShotHoopCtr < 3) {
                        qy.sendMessageToHoops("darkenHoop", false, 0, string.Empty
                        );
                        qy.playAudioClip(qy.spellShotShotMade,
                            UnityEngine.Vector3.zero, qy.SoundFXVolume, false);
                        qy.bonusSoundAudioSource.Pause();
                        qy.displayStaticMessage(true, "NO BONUS PTS!",
                            UnityEngine.Color.red, false, 0);
                        qy.playAudioClip(qy.crowdBoo, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        yield return new UnityEngine.WaitForSeconds(1.5f);
                    } else {
                        qy.TotalScore = (qy.TotalScore + qy.spellShotCompletedBonus);
                        qn += qy.spellShotCompletedBonus;
                        qm = 1;
                        // qm is a float used as a loop counter and cast to int for indexing; the
                        // loop covers hoops 1 to 5.
                        for (; qm < 6; qm += 1) { qy.hoopScriptArray[(int)qm].darkenHoop(); }
                        yield return new UnityEngine.WaitForSeconds(1);
                        // Hoops light in the order of spellShotLetterArray, not hoop order. Each
                        // matching hoop costs 0.3 seconds, so five matches add 1.5 seconds before
                        // the score is shown.
                        for (qo = 0; qo < qy.spellShotLetterArray.Length; qo++) {
                            for (qm = 1; qm < 6; qm += 1) {
                                if (qy.hoopScriptArray[(int)qm].currentSpellShotLetter ==
                                    qy.spellShotLetterArray[qo]) {
                                    qy.hoopScriptArray[(int)qm].lightenHoop();
                                    qy.playAudioClip(qy.doubleBonusBasketMadeSound,
                                        UnityEngine.Vector3.zero, qy.SoundFXVolume, false);
                                    yield return new UnityEngine.WaitForSeconds(0.3f);
                                }
                            }
                        }
                        qy.playAudioClip(qy.spellShotShotMade, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        // The score is added before the lighting loop but shown only here, after
                        // every letter has lit.
                        qy.updateScore();
                        qy.StartCoroutine_Auto(qy.flashSpellShotBonus(qn));
                        qy.playAudioClip(qy.crowdCheerAudio, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        yield return new UnityEngine.WaitForSeconds(1.5f);
                    }
                    qy.sendMessageToHoops("setSirenImage", true, 0, "unlit");
                    qy.sendMessageToHoops("resetBasket", false, 0, string.Empty);
                    qy.sendMessageToHoops("resetPointValue", false, 0,
                        string.Empty);
                    qm = 1;
                    // The increment clause runs moveBasketOutOfSight after the body, so each hoop
                    // is darkened first and then moved, one hoop at a time from 1 to 5.
                    for (; qm < 6;
                        qy.hoopScriptArray[(int)qm].moveBasketOutOfSight(false,
                            false, 0.08f), qm += 1) {
                        qy.hoopScriptArray[(int)qm].darkenHoop();
                    }
                    yield return new UnityEngine.WaitForSeconds(1);
                }
                if (qy.bonusType == 3) {
                    // Same subtraction as in bonus type 1: the value read here is taken from the
                    // current TotalScore, and the result is the points shown and used to pick
                    // cheer or boo.
                    qy.bonusTotalPoints = (qy.TotalScore - qy.bonusTotalPoints);
                    qy.StartCoroutine_Auto(
                        qy.showMovingTargetOverEffect((int)qy.currentMachineSkin));
                    qm = 1;
                    for (; qm < 6;
                        qm += 1) {
                        // Every hoop except the current one stops sliding and is put back at the x
                        // of its start position. position is a struct, so the copy must be changed
                        // and then written back to take effect.
                        if (qm != qy.curHoopNo) {
                            qy.hoopScriptArray[(int)qm].movingBasketHorizontal = false;
                            qy.hoopScriptArray[(int)qm].moveBasketOutOfSight(true,
                                true, 0.08f);
                            qu = qy.hoopScriptArray[(int)qm].startPosition.x;
                            qv = qy.hoopScriptArray[(int)qm].myTransform.position;
                            qv.x = qu;
                            qy.hoopScriptArray[(int)qm].myTransform.position = qv;
                        }
                    }
                    // The current hoop is locked against scoring before its closing effect so a
                    // ball already in flight cannot add to the total just shown.
                    qy.hoopScriptArray[(int)qy.curHoopNo].canScoreBasket = false;
                    qy.sendMessageToHoops("darkenHoop", false, 0, string.Empty);
                    qy.hoopScriptArray[(int)qy.curHoopNo].movingBasketHorizontal =
                        false;
                    qy.StartCoroutine_Auto(
                        qy.flashMessage((qy.bonusTotalPoints + " BONUS PTS!"),
                            3, UnityEngine.Color.green));
                    qy.hoopScriptArray[(int)qy.curHoopNo].darkenHoop();
                    qy.hoopScriptArray[(int)qy.curHoopNo].moveBasketOutOfSight(true,
                        false, 0.08f);
                    if (qy.bonusTotalPoints > 0) {
                        qy.playAudioClip(qy.crowdCheerAudio, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                    } else {
                        qy.playAudioClip(qy.crowdBoo, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                    }
                    yield return new UnityEngine.WaitForSeconds(1.5f);
                    qy.hoopScriptArray[(int)qy.curHoopNo].setBackboardImage(
                        "unlit");
                    // The current hoop is put back at its start x only after the 1.5 second wait,
                    // so it stays where it stopped while the message shows.
                    qw = qy.hoopScriptArray[(int)qy.curHoopNo].startPosition.x;
                    qx = qy.hoopScriptArray[(int)qy.curHoopNo].myTransform.position;
                    qx.x = qw;
                    qy.hoopScriptArray[(int)qy.curHoopNo].myTransform.position = qx;
                    qy.bonusSoundAudioSource.Pause();
                    qy.isPlayingBonusAudio = false;
                    qy.sendMessageToHoops("setSirenImage", true, 0, "normal");
                    qy.sendMessageToHoops("resetBasket", false, 0, string.Empty);
                    qy.sendMessageToHoops("resetPointValue", false, 0,
                        string.Empty);
                    qy.sendMessageToHoops("darkenHoop", false, 0, string.Empty);
                    qy.gameLighting.enabled = true;
                    qm = 1;
                    for (; qm < 6; qm += 1) {
                        qy.hoopScriptArray[(int)qm].moveBasketOutOfSight(false, false, 0.08f);
                    }
                    yield return new UnityEngine.WaitForSeconds(1);
                }
                if (qy.bonusType == 4) {
                    qy.bonusSoundAudioSource.Pause();
                    qy.isPlayingBonusAudio = false;
                    qp = default(float);
                    yield return new UnityEngine.WaitForSeconds(0.1f);
                    // Rainbow pays only when rainbowHoopCtr reaches 5; below that the beams are
                    // cleared and the message is shown for a set time.
                    if (qy.rainbowHoopCtr <
                        5) {
                        qy.playAudioClip(qy.crowdBoo, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        qy.hoopScriptArray[1].setRainbowBeam(false);
                        qy.hoopScriptArray[2].setRainbowBeam(false);
                        qy.hoopScriptArray[3].setRainbowBeam(false);
                        qy.hoopScriptArray[4].setRainbowBeam(false);
                        qy.sendMessageToHoops("disableBasket", false, 0,
                            string.Empty);
                        qy.sendMessageToHoops("setSirenImage", true, 0, "unlit");
                        qy.displayStaticMessage(true, "NO BONUS PTS!",
                            UnityEngine.Color.red, false, 0);
                        qp = 1.5f;
                    } else {
                        qq = default(float);
                        qr = UnityEngine.Color.green;
                        qy.TotalScore = (qy.TotalScore +
                            qy.rainbowCompletedBonus);
                        qq += qy.rainbowCompletedBonus;
                        qy.displayStaticMessage(true,
                            (qq + " BONUS PTS!"), qr, false, 0);
                        qy.updateScore();
                        qy.playAudioClip(qy.bonusRainbowCompleted,
                            UnityEngine.Vector3.zero, qy.SoundFXVolume, false);
                        yield return new UnityEngine.WaitForSeconds(0.5f);
                        qy.hoopScriptArray[1].setRainbowBeam(false);
                        qy.hoopScriptArray[2].setRainbowBeam(false);
                        qy.hoopScriptArray[3].setRainbowBeam(false);
                        qy.hoopScriptArray[4].setRainbowBeam(false);
                        qy.hoopScriptArray[5].setRainbowBeam(false);
                        // Beams relight one by one for hoops 1 up to rainbowHoopCtr inclusive,
                        // 0.25 seconds apart. With a count of 5 this is five beams and adds 1.25
                        // to qp.
                        for (qs = 1; qs < qy.rainbowHoopCtr + 1; qs++) {
                            qy.hoopScriptArray[qs].setRainbowBeam(true);
                            yield return new UnityEngine.WaitForSeconds(0.25f);
                            qp += 0.25f;
                        }
                        qy.playAudioClip(qy.crowdCheerAudio, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        yield return new UnityEngine.WaitForSeconds(0.5f);
                        qy.hoopScriptArray[1].setRainbowBeam(false);
                        qy.hoopScriptArray[2].setRainbowBeam(false);
                        qy.hoopScriptArray[3].setRainbowBeam(false);
                        qy.hoopScriptArray[4].setRainbowBeam(false);
                        qy.hoopScriptArray[5].setRainbowBeam(false);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    qm = 1;
                    for (; qm < 6; qm += 1) {
                        qy.hoopScriptArray[(int)qm].moveBasketOutOfSight(false, false, 0.08f);
                    }
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    qy.sendMessageToHoops("setSirenImage", true, 0, "normal");
                    qy.sendMessageToHoops("resetBasket", false, 0, string.Empty);
                    qy.sendMessageToHoops("resetPointValue", false, 0,
                        string.Empty);
                }
                qy.machineDarkenBackground.renderer.enabled =
                    qy.showDarkBackground;
                qy.sendMessageToHoops("setupForInTheBonus", false, 0,
                    string.Empty);
                // The closing jingle, and the restart of the background sound after its length,
                // play only when more than one second of time is left. The message below needs
                // only more than zero.
                if (qy.timeLeft > 1) {
                    if (qy.bonusType == 1) {
                        qy.playAudioClip(qy.bonus1Audio, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        qy.StartCoroutine_Auto(
                            qy.restartGameBackgroundSound(
                                qy.bonus1Audio.length));
                    }
                    if (qy.bonusType == 2) {
                        qy.playAudioClip(qy.bonus2Audio, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        qy.StartCoroutine_Auto(
                            qy.restartGameBackgroundSound(
                                qy.bonus2Audio.length));
                    }
                    if (qy.bonusType == 3) {
                        qy.playAudioClip(qy.bonus3Audio, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        qy.StartCoroutine_Auto(
                            qy.restartGameBackgroundSound(
                                qy.bonus3Audio.length));
                    }
                    if (qy.bonusType == 4) {
                        qy.playAudioClip(qy.bonus4Audio, UnityEngine.Vector3.zero,
                            qy.SoundFXVolume, false);
                        qy.StartCoroutine_Auto(
                            qy.restartGameBackgroundSound(
                                qy.bonus4Audio.length));
                    }
                }
                // During a restart no bonus or game-over message is shown, so the restart's own
                // messages are not covered.
                if (!qy.restartingGame) {
                    if (qy.timeLeft > 0) {
                        qy.StartCoroutine_Auto(qy.flashBonusMessage(true));
                    } else {
                        qy.displayStaticMessage(true, "GAME OVER",
                            UnityEngine.Color.white, false, 0);
                    }
                }
                // qt is passed as null on purpose to the achievement check, along with the final
                // TotalScore.
                qt = null;
                qy.StartCoroutine_Auto(qy.checkForAchievement(qy.TotalScore, qt,
                    false));
                // These must stay after the last yield of every branch; moving them earlier would
                // let the game be paused or scored during the closing effects.
                qy.updatePause(false, false, false);
                qy.cannotPauseGame = false;
                qy.cannotScoreBasket = false;
            }
        }
    }

    [System.Serializable]
    internal sealed class cu : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public cu(GameController self_) => controller = self_;

        /// <summary>
        /// Loads the news message. Any failure, no network, or a timeout leaves the default news
        /// texture and action in place and marks news as loaded, so callers waiting on newsLoaded
        /// always finish.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            // Nothing is loaded while an automatic or holiday message is on screen, and
            // loadingNews is left as it was.
            if (controller.showingAutoMessage || controller.showingHappyHolidaysMessage) {
                yield break;
            }
            controller.loadingNews = true;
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
            controller.newsLoaded = false;
            controller.retrievingNewTexture = false;
            controller.PHPScript.StartCoroutine_Auto(controller.PHPScript.retrieveNewsInfo(
            ));
            // Real time is used so the timeouts still run when the game's time scale is changed.
            float startTime = (UnityEngine.Time.realtimeSinceStartup);
            // Info loading may take up to 10 seconds from the start. The texture wait below uses
            // the same start, so both together stop at 15 seconds, not 25.
            while (controller.loadingNews) {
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
                    // The menu button lock is released only on the timeout paths.
                    controller.MenuButtonPressed = false;
                    yield break;
                }
                yield return new UnityEngine.WaitForSeconds(0.5f);
            }
            while (controller.retrievingNewTexture) {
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
            // Reached when both flags cleared without newsLoaded being set, so the defaults are
            // filled in here as well.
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

    [System.Serializable]
    internal sealed class cw : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public cw(GameController self_) => controller = self_;

        /// <summary>
        /// Polls the Mobclix ad state every 0.25 seconds, the whole time the coroutine runs. It
        /// shows the banner once an ad is loaded and hides it while none is.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            bool stopChecking = default(bool);
            float lastAdRequestTime = default(float);
            while (!stopChecking) {
                if (MobclixAndroid.adWasLoaded && !controller.mobclixIsVisible) {
                    controller.setMobclixVisible(true);
                } else if (!MobclixAndroid.adWasLoaded) {
                    if (controller.mobclixIsVisible) {
                        controller.setMobclixVisible(false);
                    }
                    // New ad requests are spaced at least 2 seconds apart; the first poll requests
                    // at once because the last request time starts at zero.
                    if ((UnityEngine.Time.realtimeSinceStartup) >
                        lastAdRequestTime + 2) {
                        MobclixAndroid.getAd();
                        lastAdRequestTime =
                            (UnityEngine.Time.realtimeSinceStartup);
                    }
                }
                // The click flag is cleared after it is handled so one click is counted once, and
                // a fresh ad is asked for right away.
                if (MobclixAndroid.adWasClicked) {
                    controller.mobclixAdClicked();
                    MobclixAndroid.adWasClicked = false;
                    MobclixAndroid.getAd();
                }
                yield return new UnityEngine.WaitForSeconds(0.25f);
            }
        }
    }

    [System.Serializable]
    internal sealed class cy : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public cy(GameController self_) => controller = self_;

        /// <summary>
        /// Polls the Kiip reward every 0.5 seconds. A reward string is expected as four
        /// comma-separated fields, with the ticket count in the second.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            bool keepChecking = true;
            while (keepChecking) {
                if (Kiip.rewardContent != string.Empty) {
                    // ","[0] is the char ',' used as the split separator.
                    string[] rewardParts = Kiip.rewardContent.Split(","[0]);
                    if (rewardParts.Length == 4) {
                        string ticketCount = rewardParts[1];
                        if (controller.isNumeric(ticketCount)) {
                            // Waits for any running ticket tally to finish so the tickets are not
                            // added while it is running.
                            while (controller.isTotallingTickets) {
                                yield return new UnityEngine.WaitForSeconds(0.05f);
                            }
                            // In play the tickets go straight to the all-time total. On the
                            // game-over screen they are shown instead, with the menu blocked for 2
                            // seconds.
                            if (controller.CurrentGameMode != controller.GMGameOver) {
                                controller.TotalTicketsAllTime =
                                    (controller.TotalTicketsAllTime +
                                     UnityScript.Lang.UnityBuiltins.parseInt(ticketCount));
                            } else {
                                controller.MenuButtonPressed = true;
                                controller.StartCoroutine_Auto(
                                    controller.showTicketsWon(
                                        UnityScript.Lang.UnityBuiltins.parseInt(
                                            ticketCount), 0));
                                yield return new UnityEngine.WaitForSeconds(2);
                                controller.MenuButtonPressed = false;
                            }
                        }
                        // The reward is cleared only after a four-field string is handled, even
                        // when its count is not numeric, so it is not credited twice.
                        Kiip.rewardContent = string.Empty;
                    }
                }
                yield return new UnityEngine.WaitForSeconds(0.5f);
            }
        }
    }

    [System.Serializable]
    internal sealed class da : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public da(GameController self_) => controller = self_;

        /// <summary>
        /// Raises the hoops at the start of a round. In three-point mode only the hoop whose
        /// threePointBasketNumber is 1 comes up.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            if (controller.CurrentGameMode == controller.GMThreePointShootout) {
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

            // The rest come up from the centre out: hoop 3, then 1 and 5, then 2 and 4, 0.3
            // seconds apart.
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

    [System.Serializable]
    internal sealed class de : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal GameController controller;

        public de(GameController self_) => controller = self_;

        /// <summary>
        /// Restarts a paused game. restartingGame is set before gameIsOver runs, so the game-over
        /// path can tell a restart from a real end.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds>
            GetEnumerator() {
            controller.StartCoroutine_Auto(controller.slideGamePausedButtons("back"));
            controller.enableFields(controller.GamePausedGroup, false);
            controller.GamePauseButton.enabled = false;
            controller.restartingGame = true;
            controller.StartCoroutine_Auto(controller.gameIsOver(true, false));
            controller.gameIsPaused = false;
            // The mode saved at pause is put back before the new game starts.
            controller.CurrentGameMode = controller.holdGameModeForPause;
            controller.displayStaticMessage(false, "RESTARTING", UnityEngine.Color.yellow
                , false, 0);
            controller.setBackgroundAlpha(controller.DarkBackground, 0.5f);
            controller.DarkBackground.enabled = true;
            controller.StartCoroutine_Auto(controller.showProgressWheel(true, 1.2f, 1));
            // The 1.3 second wait lets the 1.2 second progress wheel finish before startNewGame
            // runs.
            yield return new UnityEngine.WaitForSeconds(1.3f);
            controller.StartCoroutine_Auto(controller.startNewGame(false));
            controller.MenuButtonPressed = false;
            // The paused group is disabled again after the new game starts.
            controller.enableFields(controller.GamePausedGroup, false);
            controller.DarkBackground.enabled = false;
        }
    }

    [System.Serializable]
    internal sealed partial class RestartGameBackgroundSoundGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal float delayTime;
        internal GameController controller;
        public RestartGameBackgroundSoundGenerator(float delayTime, GameController self_) {
            this.delayTime = delayTime;
            controller = self_;
        }
    }
}
