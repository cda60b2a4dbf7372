// Drives the game through the start (host/), as a person would, and collects what it prints.
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Session
{
    readonly StringWriter output = new StringWriter();
    public readonly Game game;
    public GameController gc => game.controller;

    public Session() { game = new Game(output); }

    // Runs the commands and returns what they printed.
    public string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands) game.Run(command);
        return output.ToString().Substring(start);
    }

    // The first run's notice about automatic score submission is closed first.
    public static Session AtMainMenu()
    {
        Session s = new Session();
        s.Do("wait 3", "tap MessageCloseButton", "wait 1");
        return s;
    }
}
