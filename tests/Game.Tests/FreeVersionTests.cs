/*
 * Drives the free version through scripted sessions and checks the plays counter in PlayerPrefs,
 * which the stub keeps in the GAME_PREFS_FILE file. Values set before a session are what the game
 * reads, and values left after it are what a later session finds. Tests that talk to the server
 * wrap their body in an Online scope.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class FreeVersionTests
{
    [Fact]
    public void EachStartedGameUsesAPlayKeptAcrossRunsAndSentToTheServer()
    {
        using (Online online = new Online(device: "free"))
        {
            Session s = Session.AtMainMenu();
            Assert.Contains("text MainMenuTimesLeftText: You have 10 plays left.", s.Do("show"));
            // Starting one game takes timesLeft from 10 to 9 and timesPlayed to 1, and the
            // server's install record returns the same 1 and 9.
            s.Do("tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 0.5");
            Assert.Equal(9f, PlayerPrefs.GetFloat("timesLeft", -1));
            Assert.Equal(1f, PlayerPrefs.GetFloat("timesPlayed", -1));
            Assert.Equal("1;9;0;", online.Ask("EN_GetInstallInfo", "iphoneuniqueid", "free"));

            // A fresh Session, not brought to the menu through AtMainMenu, still shows 9, the
            // value the first session left in the prefs file.
            Session again = new Session();
            Assert.Contains("text MainMenuTimesLeftText: You have 9 plays left.", again.Do("wait 1", "show"));
        }
    }

    [Fact]
    public void WithNoPlaysLeftPlayShowsTheMessageAndNoGameStarts()
    {
        using (new Online(serverUp: false))
        {
            PlayerPrefs.SetFloat("timesLeft", 0);
            Session s = Session.AtMainMenu();
            string menu = s.Do("show");
            Assert.Contains("text MainMenuTimesLeftText: You have 0 plays left.", menu);
            Assert.Contains("GameSelectionButtonInTheBonus[GameSelectionITBOff]", menu);
            s.Do("tap GameSelectionButtonOldSchool", "wait 0.5");
            string message = s.Do("tap MainMenuButtonPlay", "wait 1.5", "show");
            Assert.Contains("text MessageLine1: You have no more plays left.", message);
            Assert.Contains("GameSelectionButtonOldSchool[GameSelectionOSOff]", message);
            // Closing the message and touching the court must not start a game: no clock text
            // appears, and timesLeft stays at 0 rather than going below it.
            Assert.DoesNotContain("text timeText", s.Do("tap MessageCloseButton", "wait 1", "touch 160 100", "wait 2", "show"));
            Assert.False(s.gc.gameStarted);
            Assert.Equal(0f, PlayerPrefs.GetFloat("timesLeft", -1));
        }
    }

    [Fact]
    public void EveryFourthStartShowsTheFreeVersionMessageAndClosingItStartsTheGame()
    {
        using (new Online(serverUp: false))
        {
            // With the counter at 3 the next start is the fourth. It shows the message and resets
            // the counter to 0 instead of starting play.
            PlayerPrefs.SetInt("displayAdCtr", 3);
            Session s = Session.AtMainMenu();
            Assert.Contains("MessageTexture[BuyGraphicAndroid]", s.Do("tap MainMenuButtonPlay", "wait 1.5", "show"));
            Assert.Equal(0, PlayerPrefs.GetInt("displayAdCtr", -1));
            Assert.False(s.gc.gameStarted);
            Assert.Contains("text timeText: 045", s.Do("tap MessageCloseButton", "wait 2", "touch 160 100", "wait 0.5", "show"));
            Assert.True(s.gc.gameStarted);
            Assert.Equal(9f, PlayerPrefs.GetFloat("timesLeft", -1));
        }
    }

    [Fact]
    public void BuyOpensTheStoreLink()
    {
        Session s = Session.AtMainMenu();
        Assert.Contains("open url: http://market.android.com/details?id=", s.Do("tap MainMenuButtonBuy", "wait 0.5"));
    }

    [Fact]
    public void AClickedAdGrantsOneMorePlay()
    {
        Session s = Session.AtMainMenu();
        s.Do("wait 1");
        Assert.Equal(10f, s.gc.timesLeft);
        // After the half-second wait the flag reads false again, and timesLeft has gone from 10 to
        // 11 both on screen and in the prefs.
        MobclixAndroid.adWasClicked = true;
        Assert.Contains("text MainMenuTimesLeftText: You have 11 plays left.", s.Do("wait 0.5", "show"));
        Assert.False(MobclixAndroid.adWasClicked);
        Assert.Equal(11f, PlayerPrefs.GetFloat("timesLeft", -1));
    }
}
