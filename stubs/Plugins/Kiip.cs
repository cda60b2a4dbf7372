// Stands in for the Kiip reward plug-in. No reward is ever granted: rewardContent stays empty
// (the game polls it against string.Empty) and saveMoment records nothing.
using System;

public class Kiip
{
    public static readonly Kiip instance = new Kiip();

    public static string rewardContent = string.Empty;

    public string alias;
    public string gender;
    public string email;
    public DateTime birthday;

    public static void saveMoment(string momentId) { }
}
