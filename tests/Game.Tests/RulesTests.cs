using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The rules of each mode, played from the start. Which hoop to shoot is read from what the player
// sees (the hoops' letters, colours, stations and moving baskets); score, clock and messages come
// from the game's own screen.
public class RulesTests
{
    static HoopScript[] Hoops() => GameObject.FindGameObjectsWithTag("Hoop").Select(g => (HoopScript)g.GetComponent("HoopScript")).OrderBy(h => h.hoopNumber).ToArray();

    static Session Start(string mode)
    {
        Session s = Session.AtMainMenu();
        s.Do("tap " + mode, "wait 0.5", "tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 4");
        return s;
    }

    // Rolls a ball into the hoop and returns the screen just after.
    static string Shot(Session s, float hoop) => s.Do("swipe 160 50 160 200", "wait 0.2", "basket " + hoop, "wait 0.5", "show");

    static int Number(string screen, string name) => int.Parse(Regex.Match(screen, "text " + name + ": *(\\d+)").Groups[1].Value);

    // Lets game time pass until the condition holds; returns what was shown meanwhile.
    static string WaitUntil(Session s, System.Func<bool> condition)
    {
        string seen = "";
        for (int i = 0; i < 60 && !condition(); i++) seen += s.Do("wait 0.5", "show");
        Assert.True(condition());
        return seen;
    }

    // Lights all five sirens; the fifth basket starts the next bonus. Returns the screen after it.
    static string LightAllHoops(Session s, HoopScript[] hoops, int scoreBefore)
    {
        for (int h = 1; h <= 4; h++) Shot(s, h);
        Assert.All(hoops.Take(4), h => Assert.True(h.hoopIsLitUp));
        int clock = Number(s.Do("show"), "timeText");
        string screen = Shot(s, 5);
        Assert.Equal(scoreBefore + 50, Number(screen, "scoreText"));
        return screen + "clock added " + (Number(screen, "timeText") - clock);
    }

    // Plays until the bonus-over sequence has shown its points and the hoops are back for play.
    static string WaitForBonusOver(Session s, string pointsMessage)
    {
        string seen = "";
        for (int i = 0; i < 50 && !seen.Contains(pointsMessage); i++) seen += s.Do("wait 0.5", "show");
        Assert.Contains(pointsMessage, seen);
        s.Do("wait 3");
        Assert.All(Hoops(), h => { Assert.False(h.hoopIsLitUp); Assert.Equal(10, h.scoreAmt); Assert.True(h.canScoreBasket); });
        return seen;
    }

    [Fact]
    public void InTheBonusRunsItsFourBonusesInTurnAndEachEndsWithItsPoints()
    {
        Session s = Start("GameSelectionButtonInTheBonus");
        HoopScript[] hoops = Hoops();

        // Bombs Away: 15 seconds of double points, ended by the clock.
        string screen = LightAllHoops(s, hoops, 0);
        Assert.Contains("text messageGUIText: DOUBLE BONUS!", screen);
        Assert.Matches("clock added 1[45]", screen);
        Shot(s, 2);
        screen = Shot(s, 3);
        Assert.Contains("text scoreText: 090", screen);
        Assert.Contains("You're The Bomb", screen);
        WaitForBonusOver(s, "text messageGUIText: 40 BONUS PTS!");

        // Spell Shot: a letter out of order scores the hoop but lights nothing; the word in order
        // completes the bonus for spellShotCompletedBonus.
        screen = LightAllHoops(s, hoops, 90);
        Assert.Contains("text messageGUIText: SPELL SHOT!", screen);
        Assert.Matches("clock added 1[45]", screen);
        string[] word = Regex.Match(s.Do("wait 0.8", "show"), "SPELL (.)-(.)-(.)").Groups.Cast<Group>().Skip(1).Select(g => g.Value).ToArray();
        HoopScript[] letters = word.Select(l => hoops.Single(h => h.currentSpellShotLetter == l)).ToArray();
        Assert.Contains("text scoreText: 150", Shot(s, letters[2].hoopNumber));
        Assert.False(letters[2].hoopIsLitUp);
        foreach (HoopScript h in letters) screen = Shot(s, h.hoopNumber);
        Assert.Contains("text scoreText: 180", screen);
        Assert.Contains("text scoreText: 230", WaitForBonusOver(s, "text messageGUIText: 50 BONUS PTS!"));

        // Moving Target: each hit on the moving basket scores and moves the target on, until the
        // clock ends the bonus.
        screen = LightAllHoops(s, hoops, 230);
        Assert.Contains("text messageGUIText: MOVING TARGET!", screen);
        Assert.Matches("clock added (19|20)", screen);
        s.Do("wait 0.5");
        for (int i = 0; i < 4; i++) { screen = Shot(s, hoops.Single(h => h.movingBasketHorizontal).hoopNumber); s.Do("wait 0.5"); }
        Assert.Contains("text scoreText: 320", screen);
        Assert.Contains("Basket Hunter", s.Do("wait 1", "show"));
        WaitForBonusOver(s, "text messageGUIText: 40 BONUS PTS!");

        // Rainbow: the colours in order, left to right, complete it for rainbowCompletedBonus.
        screen = LightAllHoops(s, hoops, 320);
        Assert.Contains("text messageGUIText: RAINBOW JUMPERS!", screen);
        Assert.Matches("clock added (19|20)", screen);
        s.Do("wait 0.6");
        foreach (string colour in new[] { "red", "orange", "yellow", "green", "blue" }) screen = Shot(s, hoops.Single(h => h.currentRainbowColor == colour).hoopNumber);
        Assert.Contains("text scoreText: 470", screen);
        Assert.Contains("Ruby Sneakers", screen);
        WaitForBonusOver(s, "text messageGUIText: 50 BONUS PTS!");

        // The banners shown were saved: You're The Bomb, Little Squirt, Basket Hunter, Ruby Sneakers.
        Assert.All(new[] { 18, 22, 21, 19 }, n => Assert.Equal(1, PlayerPrefs.GetInt("achievement" + n, 0)));
    }

    [Fact]
    public void OldSchoolCountsDoubleWhileTheHoopsMoveInItsTwoWindows()
    {
        Session s = Start("GameSelectionButtonOldSchool");
        HoopScript[] hoops = Hoops();
        Assert.Contains("text scoreText: 010", Shot(s, 3));

        // 40 seconds left: double points, the hoops move; 25 left: back to normal; 15 left: again.
        string seen = WaitUntil(s, () => hoops.All(h => h.movingBasketHorizontal));
        Assert.Contains("DOUBLE POINTS!", seen);
        Assert.InRange(s.gc.timeLeft, 37, 40);
        Assert.Contains("text scoreText: 030", Shot(s, 3));
        Assert.All(hoops, h => Assert.InRange(h.transform.position.x - h.startPosition.x, -0.21f, 0.21f));
        seen = WaitUntil(s, () => hoops.All(h => !h.movingBasketHorizontal));
        Assert.Contains("R U OLD SCHOOL?", seen);
        Assert.InRange(s.gc.timeLeft, 22, 25);
        Assert.Contains("text scoreText: 040", Shot(s, 3));
        WaitUntil(s, () => hoops.All(h => h.movingBasketHorizontal));
        Assert.InRange(s.gc.timeLeft, 12, 15);
        string screen = Shot(s, 3);
        Assert.Contains("text scoreText: 060", screen);
        Assert.Contains("Baller", screen);
        Assert.Contains("text GameOverHighScoreText: 060", s.Do("wait 20", "show"));
        Assert.Equal(1, PlayerPrefs.GetInt("achievement3", 0));
    }

    [Fact]
    public void ThreePointShootoutMovesEachRackOnAndEndsAfterTwentyFiveBalls()
    {
        Session s = Start("GameSelectionButtonThreePointShootout");
        HoopScript[] hoops = Hoops();
        string seen = "";
        for (int rack = 1; rack <= 5; rack++)
        {
            // One station at a time: the rack's hoop is the only one that can score.
            HoopScript station = Assert.Single(hoops, h => h.canScoreBasket);
            Assert.Equal(rack, station.threePointBasketNumber);
            for (int ball = 1; ball <= 4; ball++) seen += Shot(s, station.hoopNumber);
            Assert.Contains("MONEY BALL NEXT!", seen);
            // The fifth ball is the money ball, worth 2; rack 2's misses and still ends the rack.
            if (rack == 2) seen += s.Do("swipe 160 50 160 200", "wait 0.2", "show", "wait 5.5");
            else seen += Shot(s, station.hoopNumber);
            Assert.Contains("text ballImageDesc: Money Ball", seen);
            Assert.Contains("STATION " + rack, seen);
            Assert.Contains("text scoreText: " + (rack == 1 ? 6 : rack * 6 - 2).ToString("000"), seen);
            if (rack == 1) Assert.Contains("Clean Sweep", seen);
            seen = "";
        }
        string screen = s.Do("wait 2", "show");
        Assert.Contains("text messageGUIText: GAME OVER", screen);
        Assert.Contains("text GameOverHighScoreText: 028", screen);
        Assert.All(new[] { 17, 2, 5, 8 }, n => Assert.Equal(1, PlayerPrefs.GetInt("achievement" + n, 0)));
    }
}
