/*
 * Plays whole games through Session commands, from the main menu to game over, and checks what the
 * screen prints and what PlayerPrefs keeps. Each test picks a mode, taps Play and touches the
 * screen. It then rolls balls with an upward swipe and uses basket to name the hoop. Waits longer
 * than the mode's clock bring up the game-over screen before the score and tickets are read.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Theory]
    [InlineData("GameSelectionButtonInTheBonus", "GMInTheBonus", 3, 5, "020", 2)]
    [InlineData("GameSelectionButtonOldSchool", "GMOldSchool", 3, 5, "020", 8)]
    public void AGameFromTheMenuToGameOverSavesTheScoreAndTickets(string mode, string modeId, int hoop1, int hoop2, string score, int tickets)
    {
        Session s = Session.AtMainMenu();
        s.Do("tap " + mode, "wait 0.5", "tap MainMenuButtonPlay", "wait 2");
        Assert.Contains("text timeText: 045", s.Do("show"));
        s.Do("touch 160 100", "wait 4");
        s.Do("swipe 160 50 160 200", "wait 0.2", "basket " + hoop1, "wait 1");
        s.Do("swipe 160 50 160 200", "wait 0.2", "basket " + hoop2, "wait 1");
        // Fifty seconds outruns the 45-second clock checked above, so the game-over screen is
        // showing.
        string screen = s.Do("wait 50", "show");
        Assert.Contains("text GameOverHighScoreText: " + score, screen);
        Assert.Contains("text GameOverTotalTicketsThisGame: " + tickets, screen);
        // The saved total must be 1000 plus this game's tickets, for example 1002 for In The
        // Bonus.
        Assert.Equal(1000 + tickets, PlayerPrefs.GetInt("TotalTicketsAllTime", 0));
        // The mode's id is read by name from a GameController field and keys the first high-score
        // slot. The saved score has no leading zeros, so "020" must match "20".
        Assert.Equal(score.TrimStart('0'), PlayerPrefs.GetString("HS" + typeof(GameController).GetField(modeId).GetValue(s.gc) + "_Score1", ""));
    }
}

public class ThreePointShootoutTests
{
    const string Shot = "swipe 160 50 160 200";

    // Five shots at station 1 (the fifth is the money ball, worth two), then one at station 2;
    // Play Again starts another shootout and Menu shows the new ticket total.
    [Fact]
    public void AShootoutScoresOnePointAShotAndTwoForTheMoneyBallThenPlayAgainAndMenu()
    {
        Session s = Session.AtMainMenu();
        s.Do("tap GameSelectionButtonThreePointShootout", "wait 0.5", "tap MainMenuButtonPlay", "wait 2");
        Assert.Contains("text timeText: 050", s.Do("show"));
        s.Do("touch 160 100", "wait 4");
        for (int i = 0; i < 4; i++) s.Do(Shot, "wait 0.2", "basket 1", "wait 0.5");
        Assert.Contains("text scoreText: 004", s.Do("show"));
        s.Do(Shot, "wait 0.2", "basket 1", "wait 0.5");
        Assert.Contains("text scoreText: 006", s.Do("show"));
        s.Do(Shot, "wait 0.2", "basket 2", "wait 0.5");
        Assert.Contains("text scoreText: 007", s.Do("show"));
        string screen = s.Do("wait 55", "show");
        Assert.Contains("text GameOverHighScoreText: 007", screen);
        // The pattern allows spaces before the 9, in case the count is padded.
        Assert.Matches("text GameOverTotalTicketsThisGame: *9\n", screen);
        // 1009 is 1000 plus the 9 tickets shown above.
        Assert.Equal(1009, PlayerPrefs.GetInt("TotalTicketsAllTime", 0));
        Assert.Equal("7", PlayerPrefs.GetString("HS" + s.gc.GMThreePointShootout + "_Score1", ""));

        s.Do("tap GameOverButtonPlayAgain", "wait 2");
        Assert.Contains("text scoreText: 000\ntext timeText: 050", s.Do("show"));
        // Sixty seconds passes the 50-second clock, so the game-over Menu button can be tapped.
        s.Do("touch 160 100", "wait 60", "tap GameOverButtonMenu", "wait 2");
        screen = s.Do("show");
        Assert.Matches("text MainMenuTotalTicketsAllTime: *1009\n", screen);
        Assert.Contains(" MainMenuButtonPlay", screen);
    }
}

public class NoBallTests
{
    // A swipe down the alley, or one outside it on either side, rolls no ball; a ball that
    // misses every hoop scores nothing.
    [Fact]
    public void SwipesDownOrOutsideTheAlleyRollNoBallAndAMissScoresNothing()
    {
        Session s = Session.AtMainMenu();
        s.Do("tap GameSelectionButtonOldSchool", "wait 0.5", "tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 4");
        // The three swipes run from 200 down to 50, past the right edge at 320, and past 0 on the
        // left. The basket after each finds no ball.
        foreach (string swipe in new[] { "swipe 160 200 160 50", "swipe 320 50 330 200", "swipe 0 50 -10 200" })
            Assert.Contains("no ball rolling", s.Do(swipe, "wait 0.2", "basket 3", "wait 0.5"));
        Assert.Equal(0, s.gc.TotalBalls);
        // A good swipe with no basket. Six seconds let the missed ball finish, counting one ball
        // and no points.
        s.Do("swipe 160 50 160 200", "wait 6");
        Assert.Equal(1, s.gc.TotalBalls);
        Assert.Contains("text scoreText: 000", s.Do("show"));
    }
}
