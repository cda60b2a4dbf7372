public partial class GameController : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Rewrites the prize record at prizeNo in two places, PlayerPrefs under the key "Prize" +
    /// prizeNo and the Prizes array, so the saved copy and the in-memory copy match. The quantity,
    /// custom prize type and additional info fields are kept, and the last field is set to "0".
    /// </summary>
    public virtual void cancelUsePrize(int prizeNo) {
        string[] prizeFields = null;
        // The currentPrize* fields are indexes into this split result. A record with fewer
        // '~'-separated parts than the largest of those indexes throws IndexOutOfRangeException
        // before anything is saved.
        prizeFields = this.Prizes[prizeNo].Split(new char[]{'~'});
        string prizeRecord = prizeFields[this.currentPrizeQuantity] + "~" + prizeFields[this.currentPrizeCustomPrizeType] + "~" + prizeFields[this.currentPrizeAdditionalInfo] + "~0";
        UnityEngine.PlayerPrefs.SetString("Prize" + prizeNo, prizeRecord);
        this.Prizes[prizeNo] = prizeRecord;
        // This is an exact string compare on the type field. Only type "3" also clears
        // extraTimeForGame and holdPrizeNo, and every other type leaves them as they are.
        if (prizeFields[this.currentPrizeCustomPrizeType] == "3") {
            this.extraTimeForGame = 0;
            this.holdPrizeNo = 0;
        }
    }
    /// <summary>
    /// Values 1 and 2 pick which of the two machine groups is active, and SetActiveRecursively
    /// applies the state to their children too. Any other value leaves both groups unchanged but is
    /// still stored in BowlEmMachineCurrentGroupNo.
    /// </summary>
    public virtual void changeMachineMaterial(int skinGroupNo) {
        if (skinGroupNo == 1) {
            this.machineGroup1.SetActiveRecursively(true);
            this.machineGroup2.SetActiveRecursively(false);
        } else if (skinGroupNo == 2) {
            this.machineGroup1.SetActiveRecursively(false);
            this.machineGroup2.SetActiveRecursively(true);
        }
        this.BowlEmMachineCurrentGroupNo = skinGroupNo;
    }
    /// <summary>
    /// This coroutine grants at most once each of several achievements tied to the running mode,
    /// plus one that applies in every mode. Each grant follows the same steps: save 1 to
    /// PlayerPrefs under "achievement" + index, set the in-memory flag so later calls skip it,
    /// record currentAchievement, wait for any showing popup, then start the popup. curScoreAmt is
    /// the points from the latest score. curBallScript is read only when checkBallScript is true.
    /// </summary>
    public virtual System.Collections.IEnumerator checkForAchievement(float curScoreAmt, BallScript curBallScript, bool checkBallScript) {
        int achievementLoopCtr = 0;
        // The check matches either CurrentGameMode or holdGameModeForPause. A call made while
        // CurrentGameMode holds some other value still runs this mode's checks when the held mode
        // matches.
        if (this.CurrentGameMode == this.GMThreePointShootout || this.holdGameModeForPause == this.GMThreePointShootout) {
            // The thresholds 15, 20, 24 and 28 are tested in ascending order and do not exclude
            // each other. A total of 28 reached in one call unlocks all four in turn, and each
            // waits for the previous popup to finish.
            if (!((float)this.TotalScore < (float)15) && this.achievements[(int)this.achievementBullseye] == 0) {
                // The PlayerPrefs key is "achievement" followed by the achievement's index. The
                // stored 1 matches the flag set in the achievements array on the next line.
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementBullseye, 1);
                this.achievements[(int)this.achievementBullseye] = 1;
                this.currentAchievement = this.achievementBullseye;
                achievementLoopCtr = 0;
                // This polls every 0.5 s while another achievement is on screen, for at most 21
                // polls (about 10.5 s). After the cap the new popup is started even if
                // showingAchievement is still true.
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                // The popup coroutine runs on AchievementControlScript, so that component owns it,
                // not this one.
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementBullseye));
            }
            if (!((float)this.TotalScore < (float)20) && this.achievements[(int)this.achievementHighRoller] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementHighRoller, 1);
                this.achievements[(int)this.achievementHighRoller] = 1;
                this.currentAchievement = this.achievementHighRoller;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementHighRoller));
            }
            if (!((float)this.TotalScore < (float)24) && this.achievements[(int)this.achievementHotShot] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementHotShot, 1);
                this.achievements[(int)this.achievementHotShot] = 1;
                this.currentAchievement = this.achievementHotShot;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementHotShot));
            }
            if (!((float)this.TotalScore < (float)28) && this.achievements[(int)this.achievementSharpShooter] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementSharpShooter, 1);
                this.currentAchievement = this.achievementSharpShooter;
                this.achievements[(int)this.achievementSharpShooter] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementSharpShooter));
            }
            // The running total builds up on every call in this mode, even after Clean Sweep is
            // held. The float sum is truncated back to int.
            this.cleanSweepCtr = (int)((float)this.cleanSweepCtr + curScoreAmt);
            if (this.achievements[(int)this.achievementCleanSweep] == 0) {
                // checkBallScript is tested first, so curBallScript is never read when the caller
                // passes false. The streak is judged only when the scored ball is the money ball
                // and moneyBallNumber is positive.
                if (checkBallScript && (int)curBallScript.ballNumber == this.moneyBallNumber && this.moneyBallNumber > 0) {
                    // The money ball's own points are already in cleanSweepCtr. Scores of 2 and 2
                    // followed by the money ball's 2 give 6 and unlock. Scores of 2, 2 and 3 give
                    // 7, which does not unlock.
                    if (this.cleanSweepCtr == 6) {
                        UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementCleanSweep, 1);
                        this.currentAchievement = this.achievementCleanSweep;
                        this.achievements[(int)this.achievementCleanSweep] = 1;
                        achievementLoopCtr = 0;
                        while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                            yield return new UnityEngine.WaitForSeconds(0.5f);
                            achievementLoopCtr++;
                        }
                        this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementCleanSweep));
                    }
                    // The counter resets each time the money ball scores, whether or not the total
                    // was exactly 6. This happens only while the achievement is not yet held.
                    this.cleanSweepCtr = 0;
                }
            }
        }
        // This mode has six ascending thresholds, 100 to 1500. Like the shootout ones, they add
        // up, so a single large total can unlock several one after another.
        if (this.CurrentGameMode == this.GMInTheBonus || this.holdGameModeForPause == this.GMInTheBonus) {
            if (!((float)this.TotalScore < (float)100) && this.achievements[(int)this.achievementBonusBaby] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementBonusBaby, 1);
                this.currentAchievement = this.achievementBonusBaby;
                this.achievements[(int)this.achievementBonusBaby] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementBonusBaby));
            }
            if (!((float)this.TotalScore < (float)250) && this.achievements[(int)this.achievementRockinAndRollin] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementRockinAndRollin, 1);
                this.currentAchievement = this.achievementRockinAndRollin;
                this.achievements[(int)this.achievementRockinAndRollin] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementRockinAndRollin));
            }
            if (!((float)this.TotalScore < (float)500) && this.achievements[(int)this.achievementLightsOut] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementLightsOut, 1);
                this.currentAchievement = this.achievementLightsOut;
                this.achievements[(int)this.achievementLightsOut] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementLightsOut));
            }
            if (!((float)this.TotalScore < (float)800) && this.achievements[(int)this.achievementAlleyAce] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementAlleyAce, 1);
                this.currentAchievement = this.achievementAlleyAce;
                this.achievements[(int)this.achievementAlleyAce] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementAlleyAce));
            }
            if (!((float)this.TotalScore < (float)1100) && this.achievements[(int)this.achievementRollingThunder] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementRollingThunder, 1);
                this.currentAchievement = this.achievementRollingThunder;
                this.achievements[(int)this.achievementRollingThunder] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementRollingThunder));
            }
            if (!((float)this.TotalScore < (float)1500) && this.achievements[(int)this.achievementArcadeAlleyHoopsMVP] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementArcadeAlleyHoopsMVP, 1);
                this.currentAchievement = this.achievementArcadeAlleyHoopsMVP;
                this.achievements[(int)this.achievementArcadeAlleyHoopsMVP] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementArcadeAlleyHoopsMVP));
            }
        }
        // The five score thresholds here, 50 to 200, can also unlock together on one call.
        if (this.CurrentGameMode == this.GMOldSchool || this.holdGameModeForPause == this.GMOldSchool) {
            if (!((float)this.TotalScore < (float)50) && this.achievements[(int)this.achievementBaller] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementBaller, 1);
                this.currentAchievement = this.achievementBaller;
                this.achievements[(int)this.achievementBaller] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementBaller));
            }
            if (!((float)this.TotalScore < (float)100) && this.achievements[(int)this.achievementOldSchool] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementOldSchool, 1);
                this.currentAchievement = this.achievementOldSchool;
                this.achievements[(int)this.achievementOldSchool] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementOldSchool));
            }
            if (!((float)this.TotalScore < (float)150) && this.achievements[(int)this.achievementShootingStar] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementShootingStar, 1);
                this.currentAchievement = this.achievementShootingStar;
                this.achievements[(int)this.achievementShootingStar] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementShootingStar));
            }
            if (!((float)this.TotalScore < (float)175) && this.achievements[(int)this.achievementHoopsHero] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementHoopsHero, 1);
                this.currentAchievement = this.achievementHoopsHero;
                this.achievements[(int)this.achievementHoopsHero] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementHoopsHero));
            }
            if (!((float)this.TotalScore < (float)200) && this.achievements[(int)this.achievementOldSchoolLegend] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementOldSchoolLegend, 1);
                this.currentAchievement = this.achievementOldSchoolLegend;
                this.achievements[(int)this.achievementOldSchoolLegend] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementOldSchoolLegend));
            }
            // This check uses the scored ball's own totalPoints, not TotalScore. It needs
            // checkBallScript to be true, so curBallScript is dereferenced only then.
            if (checkBallScript && (int)curBallScript.totalPoints >= 12 && this.achievements[(int)this.achievementTriplePlay] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementTriplePlay, 1);
                this.currentAchievement = this.achievementTriplePlay;
                this.achievements[(int)this.achievementTriplePlay] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementTriplePlay));
            }
        }
        // Both modes share the same two streak counters. A streak built in one mode carries over
        // if the mode value changes between calls.
        if (this.CurrentGameMode == this.GMOldSchool || this.holdGameModeForPause == this.GMOldSchool || this.CurrentGameMode == this.GMInTheBonus || this.holdGameModeForPause == this.GMInTheBonus) {
            // Any score that is not exactly 3 resets the streak. Six 3-point scores in a row make
            // the counter 6 and unlock. The test is for equality, so the counter keeps climbing
            // past 6 without granting again.
            if (curScoreAmt == (float)3) this.threePtBasketCtr++; else this.threePtBasketCtr = 0;
            if (this.threePtBasketCtr == 6 && this.achievements[(int)this.achievement3PtSpecialist] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievement3PtSpecialist, 1);
                this.currentAchievement = this.achievement3PtSpecialist;
                this.achievements[(int)this.achievement3PtSpecialist] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievement3PtSpecialist));
            }
            // This is the same streak rule for exact 6-point scores. It is tracked on its own, so
            // a 3-point score resets this counter but not the other.
            if (curScoreAmt == (float)6) this.sixPtBasketCtr++; else this.sixPtBasketCtr = 0;
            if (this.sixPtBasketCtr == 6 && this.achievements[(int)this.achievementSixGun] == 0) {
                UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementSixGun, 1);
                this.currentAchievement = this.achievementSixGun;
                this.achievements[(int)this.achievementSixGun] = 1;
                achievementLoopCtr = 0;
                while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                    yield return new UnityEngine.WaitForSeconds(0.5f);
                    achievementLoopCtr++;
                }
                this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementSixGun));
            }
        }
        // This check runs in every mode once scoredBallCtr reaches 20.
        if (this.scoredBallCtr >= 20 && this.achievements[(int)this.achievementRampItUp] == 0) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementRampItUp, 1);
            this.currentAchievement = this.achievementRampItUp;
            this.achievements[(int)this.achievementRampItUp] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementRampItUp));
        }
    }
    /// <summary>
    /// The bonus score is TotalScore minus bonusTotalPoints, truncated to int. Any score of 60 or
    /// more is also at least 40, so the second branch runs only when Your The Bomb is already held,
    /// and each call grants at most one achievement.
    /// </summary>
    public virtual System.Collections.IEnumerator checkForAchievementBombsAway() {
        int theBonusScore = (int)((float)this.TotalScore - (float)this.bonusTotalPoints);
        int achievementLoopCtr = 0;
        if (theBonusScore >= 40 && this.achievements[(int)this.achievementYourTheBomb] == 0) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementYourTheBomb, 1);
            this.currentAchievement = this.achievementYourTheBomb;
            this.achievements[(int)this.achievementYourTheBomb] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementYourTheBomb));
        } else if (theBonusScore >= 60 && this.achievements[(int)this.achievementBombardier] == 0) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementBombardier, 1);
            this.currentAchievement = this.achievementBombardier;
            this.achievements[(int)this.achievementBombardier] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementBombardier));
        }
    }
    /// <summary>
    /// The first call always grants Little Squirt. Later calls measure the seconds since the bonus
    /// began as bonusStartTime minus timeLeft. Because 12 is tested before 8, Big Squirt can be
    /// granted only after Mad Cow is held. Example: with bonusStartTime 50 and timeLeft 41, 9
    /// seconds have passed, so Mad Cow is granted.
    /// </summary>
    public virtual System.Collections.IEnumerator checkForAchievementSpellShot() {
        int achievementLoopCtr = 0;
        if (this.achievements[(int)this.achievementLittleSquirt] == 0) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementLittleSquirt, 1);
            this.currentAchievement = this.achievementLittleSquirt;
            this.achievements[(int)this.achievementLittleSquirt] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementLittleSquirt));
        } else if (this.achievements[(int)this.achievementMadCow] == 0 && (float)this.bonusStartTime - (float)this.timeLeft <= (float)12) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementMadCow, 1);
            this.currentAchievement = this.achievementMadCow;
            this.achievements[(int)this.achievementMadCow] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementMadCow));
        } else if (this.achievements[(int)this.achievementBigSquirt] == 0 && (float)this.bonusStartTime - (float)this.timeLeft <= (float)8) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementBigSquirt, 1);
            this.currentAchievement = this.achievementBigSquirt;
            this.achievements[(int)this.achievementBigSquirt] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementBigSquirt));
        }
    }
    /// <summary>
    /// This follows the same pattern as the spell shot check. Ruby Sneakers comes first, then
    /// Rainbow Warrior within 15 seconds of the bonus start, then Pot Of Gold within 10. Pot Of
    /// Gold is reachable only once Rainbow Warrior is held.
    /// </summary>
    public virtual System.Collections.IEnumerator checkForAchievementRainbow() {
        int achievementLoopCtr = 0;
        if (this.achievements[(int)this.achievementRubySneakers] == 0) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementRubySneakers, 1);
            this.currentAchievement = this.achievementRubySneakers;
            this.achievements[(int)this.achievementRubySneakers] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementRubySneakers));
        } else if (this.achievements[(int)this.achievementRainbowWarrior] == 0 && (float)this.bonusStartTime - (float)this.timeLeft <= (float)15) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementRainbowWarrior, 1);
            this.currentAchievement = this.achievementRainbowWarrior;
            this.achievements[(int)this.achievementRainbowWarrior] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementRainbowWarrior));
        } else if (this.achievements[(int)this.achievementPotOfGold] == 0 && (float)this.bonusStartTime - (float)this.timeLeft <= (float)10) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementPotOfGold, 1);
            this.currentAchievement = this.achievementPotOfGold;
            this.achievements[(int)this.achievementPotOfGold] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementPotOfGold));
        }
    }
    /// <summary>
    /// This uses the same bonus-score rule as the bombs-away check. Target King at 60 or more can
    /// be granted only once Basket Hunter is already held.
    /// </summary>
    public virtual System.Collections.IEnumerator checkForAchievementSpirit() {
        int achievementLoopCtr = 0;
        int theBonusScore = (int)((float)this.TotalScore - (float)this.bonusTotalPoints);
        if (theBonusScore >= 40 && this.achievements[(int)this.achievementBasketHunter] == 0) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementBasketHunter, 1);
            this.currentAchievement = this.achievementBasketHunter;
            this.achievements[(int)this.achievementBasketHunter] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementBasketHunter));
        } else if (theBonusScore >= 60 && this.achievements[(int)this.achievementTargetKing] == 0) {
            UnityEngine.PlayerPrefs.SetInt("achievement" + (object)this.achievementTargetKing, 1);
            this.currentAchievement = this.achievementTargetKing;
            this.achievements[(int)this.achievementTargetKing] = 1;
            achievementLoopCtr = 0;
            while (this.AchievementControlScript.showingAchievement && achievementLoopCtr < 21) {
                yield return new UnityEngine.WaitForSeconds(0.5f);
                achievementLoopCtr++;
            }
            this.AchievementControlScript.StartCoroutine_Auto(this.AchievementControlScript.showAchievement((int)this.achievementTargetKing));
        }
    }
    /// <summary>
    /// The coroutine is started on PHPScript, so its lifetime follows that component rather than
    /// this one.
    /// </summary>
    public virtual void checkForAdditionalGameInfo() => this.PHPScript.StartCoroutine_Auto(this.PHPScript.retrieveAdditionalGameInfo());

    /// <summary>
    /// This is called to turn touch input into a throw. While any finger is down it records where
    /// an in-bounds drag started and where the latest touch is. On the first frame with no touches,
    /// it rolls the ball if the recorded drag was long enough and moved upward.
    /// </summary>
    public virtual void checkForBallMove() {
        // No input is handled after game over, with no time left, during the shot cooldown, or
        // while a money ball is set.
        if (this.gameOver) return;
        if (!((float)this.timeLeft > (float)0)) return;
        // Example: with lastShotTime 10.0 and minNextShotTime 1.5, input is ignored until
        // realtimeSinceStartup reaches 11.5.
        if (!((double)this.lastShotTime + (double)this.minNextShotTime <= (double)UnityEngine.Time.realtimeSinceStartup)) return;
        if (this.moneyBallNumber != 0) return;
        // In the three-point shootout, the message is refreshed while no drag is in progress and
        // ballCtrUpdated is false.
        if (this.CurrentGameMode == this.GMThreePointShootout && !this.draggingBall && !this.ballCtrUpdated) this.updateMessage();
        // The touch count is held as a float. A count of
        // zero sends control to the release branch below.
        float touchCount = UnityEngine.Input.touchCount;
        if (!(touchCount <= 0)) {
            // Every touch is processed, and each in-bounds one overwrites the holdLast* values.
            // When several fingers are down, the highest index wins.
            for (int touchIndex = 0; touchIndex < touchCount; touchIndex++) {
                UnityEngine.TouchPhase touchPhase = UnityEngine.Input.GetTouch(touchIndex).phase;
                UnityEngine.Vector2 touchPosition = UnityEngine.Input.GetTouch(touchIndex).position;
                UnityEngine.Ray touchRay = this.mainCamera.ScreenPointToRay(UnityEngine.Input.GetTouch(touchIndex).position);
                // The world point lies this.distance units along the camera ray through the
                // touch's screen position.
                UnityEngine.Vector3 touchWorldPosition = touchRay.GetPoint(this.distance);
                // Only touches strictly between the two alley x bounds count. Touches outside them
                // change nothing, not even the last-position values.
                if (!(touchPosition.x <= this.minXAlleyPosition) && !(touchPosition.x >= this.maxXAlleyPosition)) {
                    // A drag (re)starts on a Began touch, or on any touch when none is in
                    // progress, but only below maxDirY on screen. A moved touch during a drag
                    // leaves the start point alone.
                    if (touchPhase == UnityEngine.TouchPhase.Began || !this.draggingBall) if (!(touchPosition.y >= this.maxDirY)) {
                        this.draggingBall = true;
                        this.dragStartTime = UnityEngine.Time.time;
                        this.ballStartPos = touchWorldPosition;
                        this.ballStartMosPos = touchPosition;
                        this.myCurrentTouchNo = touchIndex;
                    }
                    // These update for every in-bounds touch, including ones above maxDirY that
                    // could not start a drag. The release branch works from these values.
                    this.holdLastTouchPos = touchWorldPosition;
                    this.holdLastMousePos = touchPosition;
                    this.holdLastTouchNo = touchIndex;
                }
            }
        } else if (this.draggingBall && !((double)this.holdLastTouchPos.y <= (double)this.ballStartPos.y + 0.0199999995529652)) if (!((double)(this.holdLastTouchPos - this.ballStartPos).magnitude <= 0.0199999995529652) && !((double)this.holdLastMousePos.x <= (double)this.minXAlleyPosition) && !((double)this.holdLastMousePos.x >= (double)this.maxXAlleyPosition)) {
            // The end positions, end time and length are set before rollBall runs, so they hold
            // this release's values during that call.
            this.ballEndPos = this.holdLastTouchPos;
            this.ballEndMosPos = this.holdLastMousePos;
            this.dragEndTime = UnityEngine.Time.time;
            this.dragLength = (this.holdLastTouchPos - this.ballStartPos).magnitude;
            this.rollBall();
            // The drag timing and flag are cleared only after a successful roll, so the next touch
            // starts a fresh drag.
            this.dragStartTime = 0;
            this.totalDragTime = 0;
            this.draggingBall = false;
        }
    }
    /// <summary>
    /// This coroutine is the game clock. It lowers timeLeft once per second, runs the Old School
    /// double-points schedule, and keeps going after time runs out until every ball is finished or
    /// a grace period passes. Then it starts gameIsOver, unless cancelTimer stops it first.
    /// </summary>
    public virtual System.Collections.IEnumerator checkTime() {
        this.timeHasExpired = false;
        int hoopNo = 0;
        // The first tick comes one second after the coroutine starts.
        yield return new UnityEngine.WaitForSeconds((float)1);
        // The loop runs while time remains or some balls are not yet completed, and stops early
        // once timeHasExpired is set.
        while ((this.timeLeft > 0 || !(this.ballCtr == this.ballsCompleted)) && !this.timeHasExpired) {
            // A cancel ends the coroutine at once and skips the end-of-game steps below.
            if (this.cancelTimer) yield break;
            // Once less than a second remains outside a bonus, a grace period starts at the first
            // such tick. timeStartWaitForBallsToFinish is set only while it is 0 and is not
            // cleared here.
            if (!((float)this.timeLeft >= 1.0) && !this.gameInBonus) {
                if (this.timeStartWaitForBallsToFinish == 0) this.timeStartWaitForBallsToFinish = UnityEngine.Time.realtimeSinceStartup;
                // Example: a start of 100.0 with a wait of 5 sets timeHasExpired once
                // realtimeSinceStartup passes 105.0. The loop then exits at its next check.
                if (!((double)this.timeStartWaitForBallsToFinish + (double)this.timeToWaitForBallsToFinish >= (double)UnityEngine.Time.realtimeSinceStartup)) this.timeHasExpired = true;
            }
            // While paused the count does not drop, but the loop still waits a second each pass.
            if (!this.gameIsPaused) {
                // This keeps going below zero while balls finish. The reset after the loop brings
                // it back to 0.
                this.timeLeft -= 1;
                this.updateTime(true);
                // The flag makes sure the game-over sound plays only once per run of this
                // coroutine's checks.
                if (!this.gameOverAudioHasBeenPlayed && !(this.timeLeft > 0)) {
                    this.gameOverAudioHasBeenPlayed = true;
                    this.playAudioClip(this.gameOverAudio, UnityEngine.Vector3.zero, this.SoundFXVolume, false);
                }
                // The bonus ends when timeLeft equals bonusStartTime minus bonusTime. For example,
                // a start of 50 with a bonus time of 10 ends at 40.
                if (this.gameInBonus && (float)this.bonusStartTime - (float)this.bonusTime == (float)this.timeLeft) this.StartCoroutine_Auto(this.gameNoLongerInBonus());
                if (this.CurrentGameMode == this.GMOldSchool) {
                    // When not already in double points, the window test below may switch it on.
                    // Otherwise the else branch may switch it back to normal.
                    if ((double)this.oldSchoolGameMode != (double)this.OSGameModeDoublePoints) {
                        // && binds tighter than ||, so the windows are 25 to 40 and 2 to 15.
                        // Traced with the revert rule below, double points run from 40 down to 26,
                        // back to normal at 25, on again at 15, and off at 0.
                        if (this.timeLeft <= 40 && (float)this.timeLeft > (float)24 || this.timeLeft <= 15 && !((float)this.timeLeft <= 1.0)) {
                            this.playAudioClip(this.crowdCheerAudio, UnityEngine.Vector3.zero, this.SoundFXVolume, false);
                            // The background is set to the opposite of showDarkBackground for the
                            // transition, then restored after the hoops light up.
                            this.machineDarkenBackground.renderer.enabled = !this.showDarkBackground;
                            this.StartCoroutine_Auto(this.flashMessage("DOUBLE POINTS!", (float)9, UnityEngine.Color.green));
                            hoopNo = 1;
                            // For each of hoops 1 to 5, darkenHoop runs first and the loop's step
                            // part then hides the siren and dims the marker. Index 0 is never
                            // touched.
                            for (; hoopNo < 6; this.hoopScriptArray[hoopNo].hideSiren(), this.hoopScriptArray[hoopNo].pointsMarker.renderer.material.color = this.hoopScriptArray[hoopNo].darkNumberColor, hoopNo += 1) this.hoopScriptArray[hoopNo].darkenHoop();
                            // The pauses in this sequence, 0.3 s plus 5 × 0.2 s plus 0.5 s, add
                            // about 1.8 s to this tick, so the countdown runs slower during the
                            // switch.
                            yield return new UnityEngine.WaitForSeconds(0.300000011920929f);
                            this.playAudioClip(this.crowdCheerAudio, UnityEngine.Vector3.zero, this.SoundFXVolume, false);
                            hoopNo = 1;
                            // The hoops light one at a time, 0.2 s apart, each with its own sound.
                            while (hoopNo < 6) {
                                this.hoopScriptArray[hoopNo].inBonus(true);
                                this.hoopScriptArray[hoopNo].lightenHoop();
                                this.hoopScriptArray[hoopNo].hideSiren();
                                this.hoopScriptArray[hoopNo].pointsMarker.renderer.material.color = this.hoopScriptArray[hoopNo].normalNoColor;
                                this.playAudioClip(this.doubleBonusBasketMadeSound, UnityEngine.Vector3.zero, this.SoundFXVolume, false);
                                yield return new UnityEngine.WaitForSeconds(0.200000002980232f);
                                hoopNo += 1;
                            }
                            this.machineDarkenBackground.renderer.enabled = this.showDarkBackground;
                            this.oldSchoolGameMode = this.OSGameModeDoublePoints;
                            yield return new UnityEngine.WaitForSeconds(0.5f);
                            // The hoops are told about the new mode only after the light sequence
                            // and the half-second pause.
                            this.sendMessageToHoops("setBasketsForOldSchool", false, this.OSGameModeDoublePoints, ".004");
                            // The double-points window that starts at 15 or below uses
                            // bonusMusic3, and the earlier window uses bonusMusic1.
                            if (this.timeLeft <= 15) this.playBonusSound(this.bonusMusic3, UnityEngine.Vector3.zero, this.SoundFXVolume, true); else this.playBonusSound(this.bonusMusic1, UnityEngine.Vector3.zero, this.SoundFXVolume, true);
                        }
                    } else if ((double)this.oldSchoolGameMode != (double)this.OSGameModeNormal) if (this.timeLeft <= 25 && (float)this.timeLeft > (float)15 || !((float)this.timeLeft >= 1.0)) {
                        this.StartCoroutine_Auto(this.flashOldSchoolMessage(true));
                        if (this.timeLeft > 15) this.playAudioClip(this.crowdBoo, UnityEngine.Vector3.zero, this.SoundFXVolume, false);
                        this.sendMessageToHoops("setBasketsForOldSchool", false, this.OSGameModeNormal, ".004");
                        // Stopping the looping bonus music here pairs with the playBonusSound call
                        // made when double points began.
                        this.bonusSoundAudioSource.Pause();
                        this.isPlayingBonusAudio = false;
                        this.oldSchoolGameMode = this.OSGameModeNormal;
                        if (this.timeLeft > 15) this.playAudioClip(this.bonus1Audio, UnityEngine.Vector3.zero, this.SoundFXVolume, false);
                    }
                    // These Old School audio cues play at fixed times whatever the double-points
                    // state.
                    if (this.timeLeft == 45) this.playAudioClip(this.bonus1Audio, UnityEngine.Vector3.zero, this.SoundFXVolume, false);
                    if (this.timeLeft == 20) this.playAudioClip(this.bonus2Audio, UnityEngine.Vector3.zero, this.SoundFXVolume, false);
                }
            }
            yield return new UnityEngine.WaitForSeconds((float)1);
        }
        // This resets the clock to 0, since it may have gone negative while balls were finishing.
        this.timeLeft = 0;
        // In Old School the hoops are told to stop moving before the end-of-game steps.
        if (this.CurrentGameMode == this.GMOldSchool) this.sendMessageToHoops("setBasketsMoving", false, (float)0, string.Empty);
        this.updateTime(false);
        this.StartCoroutine_Auto(this.gameIsOver(false, true));
    }
    /// <summary>
    /// The flag is cleared first. Then the message group slides back, and its fields are disabled
    /// only after the 0.5 s wait, so they stay visible while the slide plays.
    /// </summary>
    public virtual System.Collections.IEnumerator closeCredits() {
        this.showingCredits = false;
        this.StartCoroutine_Auto(this.slideMessageGroup("back", false));
        yield return new UnityEngine.WaitForSeconds(0.5f);
        this.enableMessageGroupFields(false, false, false);
        // The menu-press flag and dark background are cleared last, after the slide has had time
        // to finish.
        this.MenuButtonPressed = false;
        this.DarkBackground.enabled = false;
    }
}
