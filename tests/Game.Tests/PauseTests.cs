/*
 * Starts a game and checks what the pause button does: the clock and shots stop, and the paused
 * panel offers restart, instructions and menu. Each of those paths is then followed back to play
 * or to the main menu. InAGame leaves a mode started with the clock running, at 044 for In The
 * Bonus and 049 for the shootout. Shot is the swipe that each basket command follows.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    const string Shot = "swipe 160 50 160 200";

    static Session InAGame(string mode)
    {
        Session s = Session.AtMainMenu();
        s.Do("tap " + mode, "wait 0.5", "tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 4");
        return s;
    }

    [Fact]
    public void PauseStopsTheClockAndShotsAndResumeGoesOnFromThere()
    {
        Session s = InAGame("GameSelectionButtonInTheBonus");
        Assert.Contains("text timeText: 044", s.Do("show"));
        // Waiting 2.5 s while paused leaves the clock at 044. After resuming, a 2 s wait brings it
        // to 042, so no time passed during the pause.
        string screen = s.Do("tap GamePauseButton", "wait 2.5", "show");
        Assert.True(s.gc.gameIsPaused);
        Assert.Contains("text messageGUIText: GAME PAUSED", screen);
        Assert.Contains("GamePausedButtonRestart", screen);
        Assert.Contains("text timeText: 044", screen);
        // A shot while paused reports no ball rolling and scores nothing; after resuming, one
        // basket gives 010.
        Assert.Contains("no ball rolling", s.Do(Shot, "wait 0.2", "basket 3"));
        screen = s.Do("tap GamePauseButton", "wait 2", "show");
        Assert.False(s.gc.gameIsPaused);
        Assert.Contains("text timeText: 042", screen);
        Assert.DoesNotContain("GamePausedButtonRestart", screen);
        s.Do(Shot, "wait 0.2", "basket 3", "wait 0.5");
        Assert.Contains("text scoreText: 010", s.Do("show"));
    }

    // The scene gives the panel one size to start and end at, so a second pause finds it grown
    // already; it stays at that size.
    [Fact]
    public void EveryPauseShowsThePanelAtTheSameSize()
    {
        Session s = InAGame("GameSelectionButtonInTheBonus");
        s.Do("tap GamePauseButton", "wait 2");
        Rect first = s.gc.GamePausedBackground.pixelInset;
        // Resume, then pause a second time, so the panel after its second appearance is compared
        // with the first.
        s.Do("tap GamePauseButton", "wait 2", "tap GamePauseButton", "wait 2");
        Assert.Equal(first, s.gc.GamePausedBackground.pixelInset);
    }

    [Fact]
    public void RestartStartsTheSameModeAfresh()
    {
        Session s = InAGame("GameSelectionButtonOldSchool");
        s.Do(Shot, "wait 0.2", "basket 3", "wait 0.5");
        Assert.Contains("text scoreText: 010", s.Do("show"));
        string screen = s.Do("tap GamePauseButton", "wait 1", "tap GamePausedButtonRestart", "wait 2", "show");
        // Restart puts score and clock back to 000 and 045 and saves nothing to the Old School
        // score slot.
        Assert.Contains("text scoreText: 000\ntext timeText: 045", screen);
        Assert.DoesNotContain("GamePausedButtonRestart", screen);
        Assert.Equal("", PlayerPrefs.GetString("HS" + s.gc.GMOldSchool + "_Score1", ""));
        s.Do("touch 160 100", "wait 4", Shot, "wait 0.2", "basket 3", "wait 0.5");
        Assert.Contains("text scoreText: 010\ntext timeText: 044", s.Do("show"));
    }

    [Fact]
    public void InstructionsShowTheModesTextAndReturnToThePausedScreen()
    {
        Session s = InAGame("GameSelectionButtonThreePointShootout");
        Assert.Contains("text timeText: 049", s.Do("show"));
        string screen = s.Do("tap GamePauseButton", "wait 1", "tap GamePausedInstructions", "wait 1", "show");
        Assert.Contains("text MessageLine1: Shoot 5 balls at each hoop.", screen);
        Assert.Contains("text MessageTitle: 3 Pt Shootout", screen);
        screen = s.Do("tap MessageCloseButton", "wait 1", "show");
        Assert.DoesNotContain("MessageTitle", screen);
        Assert.Contains("GamePausedButtonRestart", screen);
        Assert.Contains("text timeText: 049", screen);
        Assert.True(s.gc.gameIsPaused);
        // The clock stays at 049 through the instructions and reaches 048 only once the game is
        // resumed.
        Assert.Contains("text timeText: 048", s.Do("tap GamePauseButton", "wait 1", "show"));
    }

    [Fact]
    public void MenuEndsTheGameWithoutSavingTheScore()
    {
        Session s = InAGame("GameSelectionButtonInTheBonus");
        s.Do(Shot, "wait 0.2", "basket 3", "wait 0.5");
        string screen = s.Do("tap GamePauseButton", "wait 1", "tap GamePausedButtonMenu", "wait 1", "show");
        Assert.Contains(" MainMenuButtonPlay", screen);
        Assert.DoesNotContain("GamePauseButton", screen);
        // The quit game's 10 points are not saved, and no game-over text appears within the next 3
        // seconds.
        Assert.Equal("", PlayerPrefs.GetString("HS" + s.gc.GMInTheBonus + "_Score1", ""));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalTicketsAllTime", 0));
        Assert.DoesNotContain("GameOverHighScoreText", s.Do("wait 3", "show"));
    }

    // Pause is refused under one second left, and in the shootout once the 25th ball is rolled.
    [Fact]
    public void PauseIsRefusedUnderOneSecondLeftAndAfterTheShootoutsLastBall()
    {
        Session s = InAGame("GameSelectionButtonInTheBonus");
        // From 044, a 42-second wait leaves about 2 seconds. The shot and its 2-second wait run
        // the clock to 000, under the one-second limit.
        s.Do("wait 42", Shot, "wait 2");
        Assert.Contains("text timeText: 000", s.Do("show"));
        s.Do("tap GamePauseButton", "wait 0.5");
        Assert.False(s.gc.gameIsPaused);
        Assert.DoesNotContain("GamePausedButtonRestart", s.Do("show"));

        s = InAGame("GameSelectionButtonThreePointShootout");
        for (int station = 1; station <= 5; station++)
            for (int ball = 1; ball <= 5 && station * ball < 25; ball++) s.Do(Shot, "wait 0.2", "basket " + station, "wait 0.5");
        Assert.Contains("text scoreText: 028", s.Do("show"));
        // Pause is tapped 0.1 s after the 25th ball is rolled, while that shot is still under way.
        s.Do(Shot, "wait 0.1", "tap GamePauseButton", "wait 0.5");
        Assert.False(s.gc.gameIsPaused);
        Assert.DoesNotContain("GamePausedButtonRestart", s.Do("show"));
    }
}
