using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host in-process on a fresh data folder and runs its typed commands, returning what they print.
public static class TestKit
{
    // A new data folder unless _dir is given (the same folder again is a restart of the same device).
    public static string Start(string _dir = null, string _cloud = null)
    {
        string dir = _dir ?? Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        GooglePlayGames.PlayGamesPlatform.PlayerId = "player1";
        GooglePlayGames.PlayGamesPlatform.RefuseSignIn = false;
        GooglePlayGames.PlayGamesPlatform.CloudFolder = _cloud;
        Capture(() => HostSession.Start(dir));
        return dir;
    }

    public static string Run(params string[] _lines)
    {
        return Capture(() => { foreach (string line in _lines) HostSession.Run(line); });
    }

    public static string Capture(Action _action)
    {
        TextWriter old = Console.Out;
        StringWriter sw = new StringWriter();
        Console.SetOut(sw);
        try { _action(); }
        finally { Console.SetOut(old); }
        return sw.ToString();
    }
}
