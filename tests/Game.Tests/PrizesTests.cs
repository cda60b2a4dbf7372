using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PrizesTests
{
    // The click on a prize's picture (a button with no text, drawn just before its name) in the
    // shop or the loot, at the middle of the part the list's window shows.
    static string Cell(string name)
    {
        var drawn = GUI.drawnLastFrame;
        int label = drawn.FindIndex(d => d.kind == "Label" && d.text == name);
        Rect b = drawn.Take(label).Last(d => d.kind == "Button").rect, w = drawn.Last(d => d.kind == "Window").rect;
        float top = Math.Max(b.y, w.y), bottom = Math.Min(b.yMax, w.yMax);
        return FormattableString.Invariant($"click {b.x + b.width / 2} {(top + bottom) / 2}");
    }

    static void Buy(Session s, string name) => s.Do(Cell(name), "wait 0.3", "click Buy", "click Yes", "wait 2.2");

    [Fact]
    public void BuyingSellingAndUsingPrizesKeepsTicketsAndLootAcrossARestart()
    {
        using Online online = new Online(serverUp: false);
        Session s = Session.AtMainMenu();
        string shop = s.Do("tap MainMenuButtonPrizes", "wait 1", "show");
        Assert.Contains("label:   1000", shop);
        Assert.Contains("label: Chinese Yo-Yo\nlabel: 75 tickets", shop.Replace("\r", ""));
        Assert.Contains("label: Rainbow Ball\nlabel: 400 tickets", shop.Replace("\r", ""));
        Assert.Contains("label: A yo-yo that walks the dog and then some.", s.Do(Cell("Chinese Yo-Yo"), "wait 0.3", "show"));
        s.Do("click No Thanks", "wait 0.1");
        Buy(s, "Chinese Yo-Yo");
        Buy(s, "Rainbow Ball");
        Assert.Contains("button: Not Enough Tickets", s.Do(Cell("On The Farm"), "wait 0.3", "show"));
        s.Do("click Not Enough Tickets", "wait 0.1");
        Assert.Contains("label: 525", s.Do("show"));
        Assert.Equal("1~0~0~0", PlayerPrefs.GetString("Prize2", ""));
        Assert.Equal("0~0~0~0", PlayerPrefs.GetString("Prize10", ""));

        // Close, then the loot: sell the yo-yo back for half (37), once though Yes is pressed
        // again while the counter runs; make the ball the default.
        Assert.Contains("text MainMenuTotalTicketsAllTime: 525", s.Do("click 290 30", "wait 1.5", "show"));
        string loot = s.Do("tap MainMenuButtonPurchasedPrizes", "wait 1", "show");
        Assert.Contains("label: Chinese Yo-Yo", loot);
        Assert.Contains("label: Rainbow Ball", loot);
        Assert.Contains("label: Item sold!", s.Do(Cell("Chinese Yo-Yo"), "wait 0.3", "click Sell", "click Yes", "wait 0.5", "show"));
        s.Do("click Yes", "wait 2");
        Assert.Contains("label: Choose how you want to use this ball.", s.Do(Cell("Rainbow Ball"), "wait 0.3", "click Use", "show"));
        s.Do("click Save", "wait 0.1", "click Close", "click 290 30", "wait 1.5");
        Assert.Equal("1~1~1~1", PlayerPrefs.GetString("Prize3", ""));
        Assert.Equal("1~1~0~0", PlayerPrefs.GetString("Prize1", ""));

        // The start again on the same file.
        s = Session.AtMainMenu();
        Assert.Contains("text MainMenuTotalTicketsAllTime: 562", s.Do("show"));
        loot = s.Do("tap MainMenuButtonPurchasedPrizes", "wait 1", "show");
        Assert.Contains("label: Tickets: 562", loot);
        Assert.Contains("label: Rainbow Ball", loot);
        Assert.DoesNotContain("Chinese Yo-Yo", loot);
        string game = s.Do("click 290 30", "wait 1.5", "tap GameSelectionButtonInTheBonus", "wait 0.5", "tap MainMenuButtonPlay", "wait 2", "show");
        Assert.Contains("text ballImageDesc: Rainbow Ball", game);
        Assert.Equal(562, PlayerPrefs.GetInt("TotalTicketsAllTime", 0));
    }

    // The other kinds of prize: a machine skin is the next game's machine; extra seconds are
    // added to the next game's clock and used up by it, unless the use is cancelled.
    [Fact]
    public void AMachineSkinAndExtraSecondsGoToTheNextGame()
    {
        Session s = Session.AtMainMenu();
        s.gc.TotalTicketsAllTime = 2000;
        s.Do("tap MainMenuButtonPrizes", "wait 1");
        Buy(s, "On The Farm");
        s.Do("swipe 160 150 160 162", "wait 6");
        Buy(s, "Extra 10 S...");
        s.Do("click 290 30", "wait 1.5", "tap MainMenuButtonPurchasedPrizes", "wait 1");
        s.Do(Cell("On The Farm"), "wait 0.3", "click Use", "click Close", "wait 0.1");
        Assert.Equal("1~2~0~1", PlayerPrefs.GetString("Prize10", ""));
        Assert.Equal("1~2~0~0", PlayerPrefs.GetString("Prize0", ""));
        s.Do(Cell("Extra 10 S..."), "wait 0.3", "click Use", "wait 0.1");
        Assert.Contains("button: Cancel Use", s.Do("show"));
        s.Do("click Cancel Use", "wait 0.1");
        Assert.Equal(0, s.gc.extraTimeForGame);
        Assert.Equal("1~3~10~0", PlayerPrefs.GetString("Prize11", ""));
        s.Do("click Use", "wait 0.1", "click Close", "click 290 30", "wait 1.5");

        string game = s.Do("tap GameSelectionButtonInTheBonus", "wait 0.5", "tap MainMenuButtonPlay", "wait 2", "show");
        Assert.Contains("text timeText: 055", game);
        Assert.Equal(new Vector2(0.5f, 0.5f), s.gc.BowlEmMachineObject.Find("Machine").renderer.sharedMaterial.mainTextureOffset);
        s.Do("touch 160 100", "wait 4");
        Assert.Equal("0~3~10~0", PlayerPrefs.GetString("Prize11", ""));
        Assert.Equal(350, PlayerPrefs.GetInt("TotalTicketsAllTime", 0));
    }
}
