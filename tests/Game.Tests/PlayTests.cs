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
        string screen = s.Do("wait 50", "show");
        Assert.Contains("text GameOverHighScoreText: " + score, screen);
        Assert.Contains("text GameOverTotalTicketsThisGame: " + tickets, screen);
        Assert.Equal(1000 + tickets, PlayerPrefs.GetInt("TotalTicketsAllTime", 0));
        Assert.Equal(score.TrimStart('0'), PlayerPrefs.GetString("HS" + typeof(GameController).GetField(modeId).GetValue(s.gc) + "_Score1", ""));
    }
}
