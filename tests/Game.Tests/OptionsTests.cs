/*
 * Checks the options screen through scripted Sessions: each setting is changed by tapping, then
 * the test reads the stored PlayerPrefs value and plays a game to see the setting take effect.
 * AtOptions and BackAndPlayAGame are the shared start and finish. Tests that look at the global
 * board run inside an Online scope whose device name is unique, so a name found there came from
 * that test.
 */
using System;
using UnityEngine;
using Xunit;

public class OptionsTests
{
    static Session AtOptions()
    {
        Session s = Session.AtMainMenu();
        s.Do("tap MainMenuButtonOptions", "wait 1");
        return s;
    }

    // Back to the main menu, then a game of In The Bonus with one basket, played to its end.
    static string BackAndPlayAGame(Session s) =>
        s.Do("tap OptionsButtonClose", "wait 1", "tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 4",
            "swipe 160 50 160 200", "wait 0.2", "basket 3", "wait 47", "show");

    [Fact]
    public void OptionsOpensTheOptionsScreenAndBackReturnsToTheMainMenu()
    {
        Session s = Session.AtMainMenu();
        string screen = s.Do("tap MainMenuButtonOptions", "wait 1", "show");
        Assert.Contains("text OptionsNameEntry: Player1", screen);
        Assert.Contains("OptionsButtonClose", screen);
        screen = s.Do("tap OptionsButtonClose", "wait 1", "show");
        Assert.DoesNotContain("OptionsButtonClose", screen);
        Assert.DoesNotContain("DarkBackground", screen);
        // The main menu takes taps again.
        Assert.Contains("OptionsButtonClose", s.Do("tap MainMenuButtonOptions", "wait 1", "show"));
    }

    [Fact]
    public void TheTypedNameIsCutTo15SavedAndUsedForTheNextHighScore()
    {
        // "N" plus 14 hex digits makes a unique name of exactly 15 characters. Typing it with
        // "xyz" added (18 characters) must leave exactly those first 15.
        string name = "N" + Guid.NewGuid().ToString("N").Substring(0, 14);
        using (Online online = new Online(device: name))
        {
            Session s = AtOptions();
            Assert.Contains("text OptionsNameEntry: " + name, s.Do("tap OptionsNameEntryBackground", "wait 0.5", "type " + name + "xyz", "wait 0.5", "show"));
            Assert.Equal(name, PlayerPrefs.GetString("lastPlayerName", ""));
            // One basket gives 10, and as the first In The Bonus game it is also the high score
            // shown at game over.
            Assert.Contains("text GameOverHighScoreText: 010", BackAndPlayAGame(s));
            Assert.Equal(name, PlayerPrefs.GetString("HS" + s.gc.GMInTheBonus + "_Name1", ""));
            // The server's reply is searched for the name followed by a semicolon, the separator
            // after each field.
            Assert.Contains(name + ";", online.Ask("EN_GetGlobalHighScoresAllTime"));
        }
    }

    [Fact]
    public void WithAutoSubmitOffNoScoreGoesToTheGlobalBoard()
    {
        string name = "S" + Guid.NewGuid().ToString("N").Substring(0, 14);
        using (Online online = new Online(device: name))
        {
            Session s = AtOptions();
            // The name is set directly rather than typed, so only the submit setting differs from
            // the previous test.
            s.gc.PlayerName = name;
            Assert.Contains("OptionsButtonScoreSubmitOff[ButtonTextureOffLit]", s.Do("tap OptionsButtonScoreSubmitOff", "wait 0.5", "show"));
            Assert.Equal(0f, PlayerPrefs.GetFloat("ScoreSubmitAuto", -1));
            Assert.Contains("text GameOverHighScoreText: 010", BackAndPlayAGame(s));
            Assert.DoesNotContain(name + ";", online.Ask("EN_GetGlobalHighScoresAllTime"));
        }
    }

    [Fact]
    public void WithSoundOffNothingIsHeard()
    {
        Session s = AtOptions();
        Assert.Contains("OptionsButtonSoundOff[ButtonTextureOffLit]", s.Do("tap OptionsButtonSoundOff", "wait 0.5", "show"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("SoundFXVolume", -1));
        Assert.Equal(0f, s.gc.mainMenuMusicAudioSource.volume);
        s.Do("tap OptionsButtonClose", "wait 1", "tap MainMenuButtonPlay", "wait 2", "touch 160 100", "wait 1");
        // Every AudioSource in the scene that is playing once the game starts. Requiring the crowd
        // sound among them keeps Assert.All from passing on an empty list.
        AudioSource[] playing = Array.FindAll((AudioSource[])UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)), a => a.isPlaying);
        Assert.Contains(s.gc.crowdSoundAudioSource, playing);
        Assert.All(playing, a => Assert.Equal(0f, a.volume));
    }

    [Fact]
    public void ResetAchievementsAsksFirstAndClearsThemOnYesOnly()
    {
        Session s = AtOptions();
        PlayerPrefs.SetInt("achievement5", 1);
        Assert.Contains("text MessageTitle: Reset Achievements?", s.Do("tap OptionsButtonResetAchievements", "wait 1", "show"));
        // Closing the question answers no, so the flag set just before stays at 1.
        s.Do("tap MessageCloseButton", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("achievement5", 0));
        // ButtonContinue answers yes: it sets the flag to 0 and shows a confirmation, which is
        // gone two seconds later.
        Assert.Contains("text MessageLine1: Achievements reset.", s.Do("tap OptionsButtonResetAchievements", "wait 1", "tap ButtonContinue", "wait 0.5", "show"));
        Assert.Equal(0, PlayerPrefs.GetInt("achievement5", 0));
        Assert.DoesNotContain("ButtonContinue", s.Do("wait 2", "show"));
    }

    [Fact]
    public void ResetLocalScoresAsksFirstAndClearsThemOnYesOnly()
    {
        Session s = AtOptions();
        string key = "HS" + s.gc.GMOldSchool + "_Score1";
        PlayerPrefs.SetString(key, "42");
        Assert.Contains("text MessageTitle: Reset Local Scores?", s.Do("tap OptionsButtonResetLocalScores", "wait 1", "show"));
        s.Do("tap MessageCloseButton", "wait 1");
        Assert.Equal("42", PlayerPrefs.GetString(key, ""));
        Assert.Contains("text MessageLine1: Local scores reset.", s.Do("tap OptionsButtonResetLocalScores", "wait 1", "tap ButtonContinue", "wait 0.5", "show"));
        // Resetting local scores removes the key rather than blanking it, so HasKey is the check.
        Assert.False(PlayerPrefs.HasKey(key));
        Assert.DoesNotContain("ButtonContinue", s.Do("wait 2", "show"));
    }
}
