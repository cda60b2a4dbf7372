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
    // The server stand-in, run once in this process on a free port; Ask posts an action to it.
    public static class Server
    {
        static readonly Lazy<string> url = new Lazy<string>(() =>
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new Thread(() => Assembly.Load("GameServer").EntryPoint.Invoke(null, new object[] { new[] { port.ToString() } })) { IsBackground = true }.Start();
            string u = "http://127.0.0.1:" + port;
            for (int i = 0; i < 50; i++)
            {
                try { Post(u, "x"); return u; } catch (HttpRequestException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("server stand-in did not start");
        });

        public static string Url => url.Value;

        static string Post(string u, string action, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("action", action) };
            for (int i = 0; i + 1 < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            using var client = new HttpClient();
            return client.PostAsync(u + "/x", new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }

        public static string Ask(string action, params string[] fields) => Post(Url, action, fields);
    }

    // Runs the body with the given settings (name, value pairs) and a fresh PlayerPrefs file, then unsets them.
    // PlayerPrefs set before the first Session go to that file.
    public static void With(Action body, params string[] settings)
    {
        string prefs = Path.GetTempFileName();
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("GAME_PREFS_FILE", prefs);
        for (int i = 0; i + 1 < settings.Length; i += 2) Environment.SetEnvironmentVariable(settings[i], settings[i + 1]);
        EngineLoop.Reset();
        try { body(); }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_PREFS_FILE", null);
            for (int i = 0; i + 1 < settings.Length; i += 2) Environment.SetEnvironmentVariable(settings[i], null);
            File.Delete(prefs);
        }
    }

    [Fact]
    public void EachStartedGameUsesAPlayKeptAcrossRunsAndSentToTheServer()
    {
        string device = "free-" + Guid.NewGuid().ToString("N");
        With(() =>
        {
            Session s = Session.AtMainMenu();
            Assert.Contains("text MainMenuTimesLeftText: You have 10 plays left.", s.Do("show"));
            s.Do("tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 0.5");
            Assert.Equal(9f, PlayerPrefs.GetFloat("timesLeft", -1));
            Assert.Equal(1f, PlayerPrefs.GetFloat("timesPlayed", -1));
            Assert.Equal("1;9;0;", Server.Ask("EN_GetInstallInfo", "iphoneuniqueid", device));

            Session again = new Session();
            Assert.Contains("text MainMenuTimesLeftText: You have 9 plays left.", again.Do("wait 1", "show"));
        }, "GAME_SERVER_URL", Server.Url, "GAME_DEVICE_ID", device);
    }

    [Fact]
    public void WithNoPlaysLeftPlayShowsTheMessageAndNoGameStarts()
    {
        With(() =>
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
            Assert.DoesNotContain("text timeText", s.Do("tap MessageCloseButton", "wait 1", "touch 160 100", "wait 2", "show"));
            Assert.False(s.gc.gameStarted);
            Assert.Equal(0f, PlayerPrefs.GetFloat("timesLeft", -1));
        });
    }

    [Fact]
    public void EveryFourthStartShowsTheFreeVersionMessageAndClosingItStartsTheGame()
    {
        With(() =>
        {
            PlayerPrefs.SetInt("displayAdCtr", 3);
            Session s = Session.AtMainMenu();
            Assert.Contains("MessageTexture[BuyGraphicAndroid]", s.Do("tap MainMenuButtonPlay", "wait 1.5", "show"));
            Assert.Equal(0, PlayerPrefs.GetInt("displayAdCtr", -1));
            Assert.False(s.gc.gameStarted);
            Assert.Contains("text timeText: 045", s.Do("tap MessageCloseButton", "wait 2", "touch 160 100", "wait 0.5", "show"));
            Assert.True(s.gc.gameStarted);
            Assert.Equal(9f, PlayerPrefs.GetFloat("timesLeft", -1));
        });
    }

    [Fact]
    public void BuyOpensTheStoreLink()
    {
        Session s = Session.AtMainMenu();
        Assert.Contains("open url: http://market.android.com/details?id=com.pritanix.arcadealleyhoops", s.Do("tap MainMenuButtonBuy", "wait 0.5"));
    }

    [Fact]
    public void AClickedAdGrantsOneMorePlay()
    {
        Session s = Session.AtMainMenu();
        s.Do("wait 1");
        Assert.Equal(10f, s.gc.timesLeft);
        MobclixAndroid.adWasClicked = true;
        Assert.Contains("text MainMenuTimesLeftText: You have 11 plays left.", s.Do("wait 0.5", "show"));
        Assert.False(MobclixAndroid.adWasClicked);
        Assert.Equal(11f, PlayerPrefs.GetFloat("timesLeft", -1));
    }
}
