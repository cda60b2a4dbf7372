// Drives the game through the start (host/), as a person would, and collects what it prints.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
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

// The settings of one test, undone on Dispose: the PlayerPrefs in a file of their own and,
// online, the server stand-in as its own process on a free port with the game's WWW setting
// pointed at it. news, when given, replaces the stand-in's news.txt.
public sealed class Online : System.IDisposable
{
    readonly Process server;
    readonly string prefs = Path.GetTempFileName(), serverDir;
    public readonly string url;

    public Online(bool serverUp = true, string news = null, string device = null)
    {
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("GAME_PREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("GAME_DEVICE_ID", device);
        UnityEngine.EngineLoop.Reset();
        if (!serverUp) return;
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string dir = AppContext.BaseDirectory;
        if (news != null)
        {
            dir = serverDir = Directory.CreateTempSubdirectory().FullName;
            foreach (string f in new[] { "GameServer.dll", "GameServer.deps.json", "GameServer.runtimeconfig.json" })
                File.Copy(Path.Combine(AppContext.BaseDirectory, f), Path.Combine(dir, f));
            File.WriteAllText(Path.Combine(dir, "news.txt"), news);
        }
        server = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(dir, "GameServer.dll")}\" {port}") { RedirectStandardOutput = true });
        while (server.StandardOutput.ReadLine() is string line && !line.StartsWith("listening on")) { }
        url = "http://127.0.0.1:" + port;
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", url);
    }

    // Posts an action to the server stand-in, as PHPHandler does, and returns its reply.
    public string Ask(string action, params string[] fields)
    {
        var form = new Dictionary<string, string> { { "action", action } };
        for (int i = 0; i + 1 < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
        using HttpClient http = new HttpClient();
        return http.PostAsync(url + "/x", new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
    }

    public void Dispose()
    {
        foreach (string setting in new[] { "GAME_SERVER_URL", "GAME_PREFS_FILE", "GAME_DEVICE_ID" })
            Environment.SetEnvironmentVariable(setting, null);
        server?.Kill();
        server?.WaitForExit();
        File.Delete(prefs);
        if (serverDir != null) Directory.Delete(serverDir, true);
    }
}
