/*
 * Plays whole games through a Session script and checks what the local, global and trophy screens
 * draw, reading both the returned screen text and the menu objects' fields. Play and Open are the
 * shared steps: Play runs one game of a mode with a basket per listed hoop and returns to the
 * menu, and Open opens one tab of the scores screen. Screen checks are Contains on consecutive
 * label lines, so rank, name, score and date must be drawn next to each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HighScoresTests
{
    // From the main menu: a game of the mode with a basket in each hoop given, the clock waited
    // out, back to the main menu.
    static void Play(Session s, string mode, params int[] hoops)
    {
        // The mode button is tapped first so that the game which follows uses that mode, and the
        // 4-second wait comes before the first shot.
        s.Do("tap " + mode, "wait 0.5", "tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 4");
        foreach (int hoop in hoops) s.Do("swipe 160 50 160 200", "wait 0.2", "basket " + hoop, "wait 0.5");
        // 50 seconds outlast the clock, so the game ends by itself before the game-over menu
        // button is tapped.
        s.Do("wait 50", "tap GameOverButtonMenu", "wait 2");
    }

    static string Open(Session s, string button) => s.Do("tap MainMenuScoresButton", "wait 0.5", "tap " + button, "wait 2.5", "show");

    [Fact]
    public void LocalTabListsTheGameJustPlayedBestFirstWithNameAndDate()
    {
        Session s = Session.AtMainMenu();
        string itb = s.gc.GMInTheBonus.ToString();
        // Ann 30 and Bob 10 bracket the coming game of 20 points (two baskets at 10 each). That
        // game lands in slot 2, so its date is read from the key ending _Date2.
        s.gc.HighScoresScript.SaveLocalScore("Ann", 30, itb, "01/02/2013 10:00:00");
        s.gc.HighScoresScript.SaveLocalScore("Bob", 10, itb, "01/03/2013 10:00:00");
        Play(s, "GameSelectionButtonInTheBonus", 3, 5);
        string date = PlayerPrefs.GetString("HS" + itb + "_Date2");
        Assert.Contains(DateTime.Now.Year.ToString(), date);
        string screen = Open(s, "MainMenuButtonLocalHS");
        Assert.Contains("label: 1. Ann\nlabel: 30\nlabel: 01/02/2013\nlabel: 2. Player1\nlabel: 20\nlabel: " + date + "\nlabel: 3. Bob\nlabel: 10\n", screen);
        // The Old School tab has no saved scores, so its first row shows Empty with 0.
        Assert.Contains("label: 1. Empty\nlabel: 0\n", s.Do("click Old School", "wait 0.5", "show"));

        // Dragged up past its end, the list moves, then springs back to its last row.
        HighScoresMenu menu = s.gc.HighScoresMenuScript;
        // A 100-pixel drag pulls the list past its end. Right after the drag it sits between -180
        // and -131, beyond the -130 limit.
        s.Do("swipe 160 200 160 300");
        Assert.InRange(menu.scrollVector, -180, -131);
        s.Do("wait 2");
        // Two seconds later it has sprung back to -130, compared to zero decimal places.
        Assert.Equal(-130, menu.scrollVector, 0);
    }

    [Fact]
    public void OfflineTheGlobalTabsSayTheyCannotConnect()
    {
        Session s = Session.AtMainMenu();
        Assert.Contains("Cannot retrieve high scores.", Open(s, "MainMenuButtonGlobalHS"));
        Assert.Contains("No internet connection found.", s.Do("click Last 24 Hr", "wait 0.5", "show"));
        Assert.Contains("No internet connection found..", s.Do("click Last Week", "wait 0.5", "show"));
    }

    [Fact]
    public void AGameSubmittedAtGameOverIsListedByTheGlobalTabs()
    {
        using Online online = new Online();
        // A score of 90 from another device is inserted first, so the played game's 20 ranks
        // second on every global tab.
        online.Ask("EN_InsertScore", "score", "90", "gameusername", "Zed", "iphoneuniqueid", "another");
        Session s = Session.AtMainMenu();
        Play(s, "GameSelectionButtonInTheBonus", 3, 5);
        Assert.True(s.gc.IsGlobalHighScore);
        // The global tabs print dates from UTC, so the expected date uses UtcNow in the same
        // month/day/year form.
        string today = DateTime.UtcNow.ToString("MM/dd/yyyy");
        string screen = Open(s, "MainMenuButtonGlobalHS");
        Assert.Contains("label: 1. Zed\nlabel: 90\nlabel: " + today + "\nlabel: 2. Player1\nlabel: 20\nlabel: " + today + "\n", screen);
        Assert.DoesNotContain("Retrieving Data", screen);
        // The 24-hour tab shows an age instead of a date, and a game just played shows 0 hours
        // ago.
        Assert.Contains("label: 2. Player1\nlabel: 20\nlabel: 0 hours ago\n", s.Do("click Last 24 Hr", "wait 0.5", "show"));
        Assert.Contains("label: 2. Player1\nlabel: 20\nlabel: " + today + "\n", s.Do("click Last Week", "wait 0.5", "show"));
    }

    [Fact]
    public void TrophyScreenMarksTheEarnedAchievementShowsTheStatsAndClosesToTheMenu()
    {
        Session s = Session.AtMainMenu();
        // Five baskets, one per hoop, make 50 points in Old School: enough for Baller, but not the
        // 100 the Old School achievement needs.
        Play(s, "GameSelectionButtonOldSchool", 1, 2, 3, 4, 5);
        string screen = Open(s, "MainMenuButtonTrophy");
        Assert.Contains("label: Scored 50 points in Old School!\nlabel: Baller\n", screen);
        Assert.Contains("label: Score 100 points in Old School.\nlabel: Old School\n", screen);
        // Thirty entries of the achievements array are non-empty. Baller, looked up by the same
        // index in otherInfoArray1, is the only one marked "1".
        Assert.Equal(30, s.gc.HighScoresMenuScript.achievementsArray.Count(a => a != ""));
        Assert.Equal(new[] { "Baller" }, s.gc.HighScoresMenuScript.achievementsArray.Select((a, i) => a == "1" ? s.gc.HighScoresMenuScript.otherInfoArray1[i] : null).Where(n => n != null));

        // The icon sheet has 4 columns and 8 rows. Baller, earned, shows its own cell 2 (first
        // row, third column); Old School, locked, shows the last cell 31, a column right and 7 rows down.
        HighScoresMenu hs = s.gc.HighScoresMenuScript;
        // cell is the drawn size of one sheet cell, so dividing an offset difference by it gives
        // columns and rows.
        float cell = hs.achievementImageSizeX / 1.25f * hs.imageMapWidthModifier;
        // Subtracting two offsets cancels where each label is placed and leaves only the cell
        // difference. Cell 31 is column 3, row 7 and cell 2 is column 2, row 0, giving 1 and 7.
        Vector2 lockedFromBaller = IconOffset("Old School") - IconOffset("Baller");
        Assert.Equal(1 * cell, lockedFromBaller.x, 3);
        Assert.Equal(7 * cell, lockedFromBaller.y, 3);

        Dictionary<string, string> stats = Stats(s.Do("click Stats", "wait 0.5", "show"));
        Assert.Equal("1", stats["Totals For All Games - Old School:Games Played"]);
        Assert.Equal("50", stats["Totals For All Games - Old School:Score"]);
        Assert.Equal("5", stats["Totals For All Games - Old School:Baskets Made"]);
        Assert.Equal("100%", stats["Totals For All Games - Old School:Shooting Pct."]);
        Assert.Equal("50", stats["Local Records - Old School:Highest Score"]);
        Assert.Equal("0", stats["Totals For All Games - In the Bonus:Games Played"]);
        Assert.Equal("0%", stats["Local Records - 3 Pt. Shootout:Worst Shooting Pct."]);

        // The touch near the bottom right closes the trophy screen and brings back the main menu
        // with its Play button.
        string menu = s.Do("touch 300 460", "wait 1", "show");
        Assert.DoesNotContain("button: Stats", menu);
        Assert.False(s.gc.HighScoresDisplayAndroid.gameObject.activeSelf);
        Assert.Contains("MainMenuButtonPlay", menu);
    }

    // How far the sheet is drawn left of and above an achievement's name: its icon's cell.
    static Vector2 IconOffset(string name)
    {
        // The last frame's draw calls, in order. The first Texture at or after the name's label is
        // taken as its icon.
        var drawn = GUI.drawnLastFrame;
        int at = drawn.FindIndex(d => d.kind == "Label" && d.text == name);
        Rect icon = drawn.Skip(at).First(d => d.kind == "Texture").rect;
        return new Vector2(drawn[at].rect.x - icon.x, drawn[at].rect.y - icon.y);
    }

    // The stats screen's names and values, two labels whose lines pair up: "section:row" -> value.
    static Dictionary<string, string> Stats(string screen)
    {
        // Splitting on the label prefix gives one chunk per label. The names and values labels are
        // consecutive, and each is split on CRLF so that line i of one pairs with line i of the
        // other.
        string[] labels = screen.Split("label: ");
        int at = Array.FindIndex(labels, l => l.StartsWith("Totals For All Games"));
        string[] names = labels[at].Split("\r\n"), values = labels[at + 1].Split("\r\n");
        Dictionary<string, string> stats = new Dictionary<string, string>();
        string section = "";
        // Lines without a leading space are section headers such as "Totals For All Games - Old
        // School". Indented lines become keys such as "Totals For All Games - Old School:Games
        // Played", and the value on a header's line is not stored.
        for (int i = 0; i < names.Length; i++)
            if (!names[i].StartsWith(" ")) section = names[i];
            else stats[section + ":" + names[i].Trim()] = values[i];
        return stats;
    }
}
