/*
 * Reads the options, starts the host session, then hands each line of standard input to
 * HostSession.Run. It stops at end of input or once the application is quitting.
 */
using System;
using System.IO;
using UnityEngine;
using GooglePlayGames;

// The start: options, then one command a line from standard input until quit or end of input.
public static class Program
{
    public static void Main(string[] args)
    {
        string dataDir = Path.Combine(Directory.GetCurrentDirectory(), "data");
        for (int i = 0; i < args.Length; i++)
        {
            // --data, --player and --cloud take the next argument. Any unknown option prints an
            // error and exits before the session starts.
            if (args[i] == "--data") dataDir = args[++i];
            else if (args[i] == "--player") PlayGamesPlatform.PlayerId = args[++i];
            else if (args[i] == "--refuse-signin") PlayGamesPlatform.RefuseSignIn = true;
            else if (args[i] == "--cloud") PlayGamesPlatform.CloudFolder = args[++i];
            else { Console.Error.WriteLine("unknown option " + args[i]); return; }
        }
        HostSession.Start(dataDir);
        string line;
        while (!Application.IsQuitting && (line = Console.ReadLine()) != null)
            HostSession.Run(line);
    }
}
