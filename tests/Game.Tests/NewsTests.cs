using System;
using System.IO;
using UnityEngine;
using Xunit;

public class NewsTests
{
    // A player who started the game once (its first run shows the auto-score notice and asks for
    // no news) a day ago, so that self-showing news may pop up now.
    static void StartedOnceADayAgo()
    {
        Session.AtMainMenu();
        PlayerPrefs.SetString("programInstallDate", DateTime.Now.AddDays(-1).ToString());
    }

    [Fact]
    public void TwoNewsItemsFromTheServerAreShownAndOpenTheirLinks()
    {
        using Online online = new Online();
        StartedOnceADayAgo();

        // Item 1001 shows by itself; tapping it opens its link; "do not show again" is saved.
        Session s = new Session();
        Assert.Contains("MessageTexture[" + online.url + "/images/news1.png]", s.Do("wait 2", "show"));
        Assert.Contains("open url: http://www.gamestudio.example/news/1001", s.Do("tap MessageTextureButton", "wait 0.5"));
        s.Do("tap MessageDoNotShowAgainCheckbox", "wait 0.5", "tap MessageCloseButton", "wait 1");
        Assert.EndsWith("~1", PlayerPrefs.GetString("News1001", ""));
        Assert.DoesNotContain("MessageTexture", s.Do("show"));

        // Item 1002 waits for the News button, which shows it and closes it again.
        s = new Session();
        Assert.DoesNotContain("news2.png", s.Do("wait 2", "show"));
        Assert.Contains("MessageTexture[" + online.url + "/images/news2.png]", s.Do("tap MainMenuButtonNewsIcon", "wait 1", "show"));
        Assert.Contains("open url: http://www.gamestudio.example/news/1002", s.Do("tap MessageTextureButton", "wait 0.5"));
        Assert.DoesNotContain("MessageTexture", s.Do("tap MainMenuButtonNewsIcon", "wait 1", "show"));
        Assert.StartsWith("URL|http://www.gamestudio.example/news/1002|0|0~", PlayerPrefs.GetString("News1002", ""));
    }

    // A self-showing item comes again once its hours (72) have passed since it was closed,
    // unless "do not show again" was ticked.
    [Theory]
    [InlineData(73, "0", true)]
    [InlineData(50, "0", false)]
    [InlineData(73, "1", false)]
    public void ASelfShowingItemComesAgainAfterItsHoursUnlessTicked(int hoursAgo, string doNotShow, bool shown)
    {
        using Online online = new Online();
        StartedOnceADayAgo();
        PlayerPrefs.SetString("News1001", "URL|http://www.gamestudio.example/news/1001|1|72~" + DateTime.Now.AddHours(-hoursAgo) + "~" + doNotShow);
        Assert.Equal(shown, new Session().Do("wait 2", "show").Contains("news1.png"));
    }

    // Offline, or with no news on the server, the News button shows the game's own item.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void WithoutServerNewsTheNewsButtonShowsTheDefaultItem(bool serverWithoutNews)
    {
        using Online online = new Online(serverUp: serverWithoutNews, news: "# no news\n");
        StartedOnceADayAgo();
        Session s = new Session();
        Assert.Matches(@"MessageTexture\[MessageNewsTexture(MoreStuff|DefaultAndroid)\]", s.Do("wait 2", "tap MainMenuButtonNewsIcon", "wait 1", "show"));
        s.Do("tap MessageTextureButton", "wait 0.5", "tap MainMenuButtonNewsIcon", "wait 1");
        Assert.Equal("0", PlayerPrefs.GetString("LastNewsItem", ""));
        Assert.True(s.gc.newsLoaded);
    }

    // First start: no record, so the install is inserted; a started game sends the plays; a new
    // install on the same device gets the server's lower plays left, never higher ones.
    [Fact]
    public void InstallInfoGoesToTheServerAndOnlyLowersThePlaysLeft()
    {
        using Online online = new Online();
        Session s = Session.AtMainMenu();
        s.Do("tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 0.5");
        Assert.Equal(9f, PlayerPrefs.GetFloat("timesLeft", 0));

        File.WriteAllText(Environment.GetEnvironmentVariable("GAME_PREFS_FILE"), "");
        Assert.Contains("You have 9 plays left.", Session.AtMainMenu().Do("show"));

        PlayerPrefs.SetFloat("timesLeft", 5);
        Assert.Contains("You have 5 plays left.", new Session().Do("show"));
    }
}
