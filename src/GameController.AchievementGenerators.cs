/*
 * Checks score and streak conditions after play events and unlocks achievements, saving each
 * unlock to PlayerPrefs and queuing its on-screen banner. Every check goes through
 * AwardAchievementSteps, an iterator that records the unlock at once and then yields half-second
 * waits while AchievementControlScript is still showing an earlier banner. Each generator class
 * has a nested Enumerator whose MoveNext builds a CheckAchievements iterator on first use and
 * passes its waits out one at a time, so a caller enumerating the generator paces a chain of
 * banners. The checks read and write shared controller state: the achievements flag array,
 * TotalScore, and the streak counters cleanSweepCtr, threePtBasketCtr and sixPtBasketCtr.
 */
using UnityEngine;
using System.Collections;
public partial class GameController : MonoBehaviour {
    /// <summary>
    /// Yields nothing when the condition is false or the slot in achievements is already non-zero,
    /// so repeated calls never award the same achievement twice. Because it is an iterator, none of
    /// its body runs until a caller enumerates it. The foreach loops in the CheckAchievements
    /// methods do that and pass each wait upward.
    /// </summary>
    private System.Collections.Generic.IEnumerable<WaitForSeconds> AwardAchievementSteps(bool earned, int achievement) {
        if (!earned || achievements[achievement] != 0) {
            yield break;
        }
        // The save and both flags are set before the first wait. The unlock is therefore recorded
        // even if the caller stops enumerating while the banner is queued, and a later check in
        // the same run sees the slot as taken.
        PlayerPrefs.SetInt("achievement" + achievement, 1);
        currentAchievement = achievement;
        achievements[achievement] = 1;
        int waits = 0;
        // Polls at most 21 times, half a second apart. A queued banner waits about 10.5 seconds at
        // most and then starts even if the earlier one is still flagged as showing.
        while (AchievementControlScript.showingAchievement && waits < 21) {
            yield return new WaitForSeconds(0.5f);
            waits++;
        }
        // The banner coroutine is started on AchievementControlScript, so it runs on that
        // component rather than on this controller.
        AchievementControlScript.StartCoroutine_Auto(AchievementControlScript.showAchievement(achievement));
    }
    internal sealed partial class CheckForAchievementGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
        /// <summary>
        /// These copies of the constructor arguments let GetEnumerator give each new enumeration
        /// the same score amount, ball script and flag.
        /// </summary>
        internal float curScoreAmt; internal BallScript curBallScript; internal bool checkBallScript; internal GameController controller;
        public CheckForAchievementGenerator(float curScoreAmt, BallScript curBallScript, bool checkBallScript, GameController self_) {
            this.curScoreAmt = curScoreAmt; this.curBallScript = curBallScript; this.checkBallScript = checkBallScript; controller = self_;
        }
        /// <summary>
        /// Each call builds a fresh Enumerator, so enumerating the generator twice runs every check
        /// twice. On the second run the controller counters, such as cleanSweepCtr, are advanced
        /// again.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
            return new Enumerator(curScoreAmt, curBallScript, checkBallScript, controller);
        }
        internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
            /// <summary>
            /// achievementLoopCtr counts the half-second waits of the inline SharpShooter award
            /// below. The other fields repeat the generator's captured arguments.
            /// </summary>
            internal int achievementLoopCtr; internal float curScoreAmt; internal BallScript curBallScript; internal bool checkBallScript; internal GameController controller;
            public Enumerator(float curScoreAmt, BallScript curBallScript, bool checkBallScript, GameController self_) {
                this.curScoreAmt = curScoreAmt; this.curBallScript = curBallScript; this.checkBallScript = checkBallScript; controller = self_;
            }
            private System.Collections.Generic.IEnumerator<WaitForSeconds> steps;
            /// <summary>
            /// The first call builds the CheckAchievements iterator, and every call advances it and
            /// hands its wait out through Yield. Once it is exhausted, YieldDefault(1) and false
            /// end the enumeration. Later calls keep returning false because steps stays exhausted.
            /// </summary>
            public override bool MoveNext() {
                if (steps == null) {
                    steps = CheckAchievements();
                }
                if (steps.MoveNext()) {
                    return Yield(2, steps.Current);
                }
                YieldDefault(1);
                return false;
            }
            private System.Collections.Generic.IEnumerator<WaitForSeconds> CheckAchievements() {
                // The block runs when either the live mode or the mode held in
                // holdGameModeForPause is the three-point shootout.
                if (controller.CurrentGameMode == controller.GMThreePointShootout || controller.holdGameModeForPause == controller.GMThreePointShootout) {
                    // The thresholds rise in order, so one call with TotalScore 25 awards
                    // Bullseye, HighRoller and HotShot in turn, each banner waiting for the one
                    // before. SharpShooter at 28 stays locked.
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 15, controller.achievementBullseye)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 20, controller.achievementHighRoller)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 24, controller.achievementHotShot)) yield return wait;
                    // This award is done inline, not through AwardAchievementSteps, but it too is
                    // saved and flagged before waiting for the banner.
                    if (controller.TotalScore >= 28 && controller.achievements[controller.achievementSharpShooter] == 0) {
                        PlayerPrefs.SetInt("achievement" + controller.achievementSharpShooter, 1);
                        controller.currentAchievement = controller.achievementSharpShooter;
                        controller.achievements[controller.achievementSharpShooter] = 1;
                        achievementLoopCtr = 0;
                        while (controller.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                            yield return new WaitForSeconds(0.5f);
                            achievementLoopCtr++;
                        }
                        controller.AchievementControlScript.StartCoroutine_Auto(controller.AchievementControlScript.showAchievement(controller.achievementSharpShooter));
                    }
                    // The counter grows by every score in this mode, whatever the ball, and the
                    // sum is truncated to int: a counter of 4 plus a curScoreAmt of 2.5 becomes 6.
                    controller.cleanSweepCtr = (int)(controller.cleanSweepCtr + curScoreAmt);
                    // The counter is checked only when the current ball is the money ball, the
                    // money ball number is positive, checkBallScript is set, and the achievement is still
                    // locked. The counter is then reset whether or not it reached exactly 6.
                    if (!(controller.achievements[controller.achievementCleanSweep] != 0 || !checkBallScript || curBallScript.ballNumber != controller.moneyBallNumber || controller.moneyBallNumber <= 0)) {
                        // Only an exact 6 earns the award. A counter that has passed it, say 4
                        // plus 3 giving 7, misses the award and is then cleared on the next line.
                        foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.cleanSweepCtr == 6, controller.achievementCleanSweep)) yield return wait;
                        controller.cleanSweepCtr = 0;
                    }
                }
                // Six rising thresholds run from 100 to 1500. A total of 600 unlocks BonusBaby,
                // RockinAndRollin and LightsOut in that order, leaving AlleyAce and the higher
                // ones locked.
                if (controller.CurrentGameMode == controller.GMInTheBonus || controller.holdGameModeForPause == controller.GMInTheBonus) {
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 100, controller.achievementBonusBaby)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 250, controller.achievementRockinAndRollin)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 500, controller.achievementLightsOut)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 800, controller.achievementAlleyAce)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 1100, controller.achievementRollingThunder)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 1500, controller.achievementArcadeAlleyHoopsMVP)) yield return wait;
                }
                // The same rising ladder for old school mode, from 50 up to 200 points, checked in
                // ascending order so several can unlock in one run.
                if (controller.CurrentGameMode == controller.GMOldSchool || controller.holdGameModeForPause == controller.GMOldSchool) {
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 50, controller.achievementBaller)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 100, controller.achievementOldSchool)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 150, controller.achievementShootingStar)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 175, controller.achievementHoopsHero)) yield return wait;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.TotalScore >= 200, controller.achievementOldSchoolLegend)) yield return wait;
                    // This one depends on checkBallScript and on curBallScript.totalPoints, not on TotalScore.
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(checkBallScript && curBallScript.totalPoints >= 12, controller.achievementTriplePlay)) yield return wait;
                }
                // Streak counters shared by old school and bonus modes. An exact 3 extends the
                // three-point run and any other amount resets it, and the six-point run works the
                // same way with 6, so each score resets at least one of the two. Six threes in a
                // row bring threePtBasketCtr to 6 and award 3PtSpecialist. A seventh makes it 7,
                // which no longer matches.
                if (controller.CurrentGameMode == controller.GMOldSchool || controller.holdGameModeForPause == controller.GMOldSchool || controller.CurrentGameMode == controller.GMInTheBonus || controller.holdGameModeForPause == controller.GMInTheBonus) {
                    if (curScoreAmt == 3) controller.threePtBasketCtr = controller.threePtBasketCtr + 1; else controller.threePtBasketCtr = 0;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.threePtBasketCtr == 6, controller.achievement3PtSpecialist)) yield return wait;
                    if (curScoreAmt == 6) controller.sixPtBasketCtr = controller.sixPtBasketCtr + 1; else controller.sixPtBasketCtr = 0;
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.sixPtBasketCtr == 6, controller.achievementSixGun)) yield return wait;
                }
                // Checked on every run regardless of mode, using scoredBallCtr rather than any
                // score.
                foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.scoredBallCtr >= 20, controller.achievementRampItUp)) yield return wait;
            }
        }
    }
    /// <summary>
    /// Captures only the controller. Its enumerator compares the points gained since
    /// bonusTotalPoints against two thresholds and awards at most one achievement per run.
    /// </summary>
    [System.Serializable]
    internal sealed class CheckForAchievementBombsAwayGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
        internal GameController controller;
        public CheckForAchievementBombsAwayGenerator(GameController self_) {
            this.controller = self_;
        }
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
            return new Enumerator(controller);
        }
        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
            /// <summary>
            /// Holds the difference computed at the start of CheckAchievements, kept on the
            /// enumerator so it survives across yields.
            /// </summary>
            internal int bonusPoints;
            internal GameController controller;
            private System.Collections.Generic.IEnumerator<WaitForSeconds> steps;
            public Enumerator(GameController self_) {
                this.controller = self_;
            }
            /// <summary>
            /// Works the same way as the first generator's MoveNext. Waits from CheckAchievements
            /// pass out one at a time, and the enumeration ends when that iterator is exhausted.
            /// </summary>
            public override bool MoveNext() {
                if (steps == null) {
                    steps = CheckAchievements();
                }
                if (steps.MoveNext()) {
                    return Yield(2, steps.Current);
                }
                YieldDefault(1);
                return false;
            }
            private System.Collections.Generic.IEnumerator<WaitForSeconds> CheckAchievements() {
                // Points scored since bonusTotalPoints, with the fraction dropped by the int cast.
                bonusPoints = (int)(controller.TotalScore - controller.bonusTotalPoints);
                // With YourTheBomb locked, any 40 or more points take this branch, so 65 points
                // unlock only YourTheBomb. Bombardier at 60 can be earned only on a run where
                // YourTheBomb is already unlocked.
                if (bonusPoints >= 40 && controller.achievements[controller.achievementYourTheBomb] == 0) {
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(true, controller.achievementYourTheBomb)) yield return wait;
                }
                else {
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(bonusPoints >= 60, controller.achievementBombardier)) yield return wait;
                }
            }
        }
    }
    /// <summary>
    /// Captures only the controller. Its enumerator unlocks at most one of three achievements per
    /// run, chosen by which are locked and by elapsed bonus time.
    /// </summary>
    [System.Serializable]
    internal sealed class CheckForAchievementSpellShotGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
        internal GameController controller;
        public CheckForAchievementSpellShotGenerator(GameController self_) {
            this.controller = self_;
        }
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
            return new Enumerator(controller);
        }
        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
            internal GameController controller;
            private System.Collections.Generic.IEnumerator<WaitForSeconds> steps;
            public Enumerator(GameController self_) {
                this.controller = self_;
            }
            public override bool MoveNext() {
                if (steps == null) {
                    steps = CheckAchievements();
                }
                if (steps.MoveNext()) {
                    return Yield(2, steps.Current);
                }
                YieldDefault(1);
                return false;
            }
            private System.Collections.Generic.IEnumerator<WaitForSeconds> CheckAchievements() {
                // The first run always unlocks LittleSquirt, whatever the timing.
                if (controller.achievements[controller.achievementLittleSquirt] == 0) {
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(true, controller.achievementLittleSquirt)) yield return wait;
                }
                else if (controller.achievements[controller.achievementMadCow] == 0 && controller.bonusStartTime - controller.timeLeft <= 12) {
                    // Elapsed time is bonusStartTime minus timeLeft. While MadCow is locked, any
                    // elapsed time of 12 or less lands here, so an elapsed time of 7 unlocks
                    // MadCow first and BigSquirt only on a later run.
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(true, controller.achievementMadCow)) yield return wait;
                }
                else {
                    // This branch is reached with MadCow already unlocked, or with MadCow locked
                    // and more than 12 elapsed. In the second case the 8 threshold cannot be met,
                    // so nothing is awarded.
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.bonusStartTime - controller.timeLeft <= 8, controller.achievementBigSquirt)) yield return wait;
                }
            }
        }
    }
    [System.Serializable]
    internal sealed class CheckForAchievementRainbowGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
        internal GameController controller;
        public CheckForAchievementRainbowGenerator(GameController self_) {
            this.controller = self_;
        }
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
            return new Enumerator(controller);
        }
        [System.Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
            internal GameController controller;
            private System.Collections.Generic.IEnumerator<WaitForSeconds> steps;
            public Enumerator(GameController self_) {
                this.controller = self_;
            }
            public override bool MoveNext() {
                if (steps == null) {
                    steps = CheckAchievements();
                }
                if (steps.MoveNext()) {
                    return Yield(2, steps.Current);
                }
                YieldDefault(1);
                return false;
            }
            private System.Collections.Generic.IEnumerator<WaitForSeconds> CheckAchievements() {
                // The first run always unlocks RubySneakers, following the same order as the
                // spell-shot checks.
                if (controller.achievements[controller.achievementRubySneakers] == 0) {
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(true, controller.achievementRubySneakers)) yield return wait;
                }
                else if (controller.achievements[controller.achievementRainbowWarrior] == 0 && controller.bonusStartTime - controller.timeLeft <= 15) {
                    // With RainbowWarrior locked, any elapsed time of 15 or less lands here. An
                    // elapsed time of 9 therefore unlocks RainbowWarrior first and PotOfGold only
                    // on a later run.
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(true, controller.achievementRainbowWarrior)) yield return wait;
                }
                else {
                    // PotOfGold needs 10 or less elapsed. It can only be earned once
                    // RainbowWarrior is unlocked, because with RainbowWarrior locked and more than
                    // 15 elapsed the threshold fails.
                    foreach (WaitForSeconds wait in controller.AwardAchievementSteps(controller.bonusStartTime - controller.timeLeft <= 10, controller.achievementPotOfGold)) yield return wait;
                }
            }
        }
    }
    [System.Serializable]
    internal sealed partial class CheckForAchievementSpiritGenerator : Boo.Lang.GenericGenerator<WaitForSeconds> {
        /// <summary>
        /// Captures only the controller, like the other single-argument generators.
        /// </summary>
        internal GameController controller;
        public CheckForAchievementSpiritGenerator(GameController self_) {
            this.controller = self_;
        }
        public override System.Collections.Generic.IEnumerator<WaitForSeconds> GetEnumerator() {
            // Returns a new Enumerator each time, which ends at once without yielding any wait.
            return new Enumerator(controller);
        }
        [System.Serializable]
        internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, System.Collections.IEnumerator {
            internal int lk;
            internal int ll;
            internal GameController controller;
            public Enumerator(GameController self_) {
                this.controller = self_;
            }
            // The generator has no steps of its own: it ends on its first MoveNext.
            public override bool MoveNext() {
                YieldDefault(1);
                return false;
            }
        }
    }
}
