using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // Runs the Player in a process of its own, as a user would: the engine's state is static, as in Unity.
    public static string Play(string commands, string prefs = null, string lang = "en_US.UTF-8", string signIn = "")
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PLAYER_PREFS"] = prefs ?? Prefs("");
        start.Environment["LANG"] = lang;
        start.Environment["PLAY_GAMES_SIGN_IN"] = signIn;
        using Process player = Process.Start(start);
        player.StandardInput.Write(commands);
        player.StandardInput.Close();
        string output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        Assert.DoesNotContain("Exception", output);
        return output;
    }

    public static string Prefs(string content)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, content);
        return path;
    }

    // What each show printed, from the scene's name on.
    public static string[] Shows(string output)
    {
        return output.Split("scene ").Skip(1).ToArray();
    }

    public static int Count(string output, string text)
    {
        return output.Split('\n').Count(line => line.Contains(text));
    }

    // Loads one of the Player's scenes in this process and starts its scripts.
    public static void Load(string scene)
    {
        Player.RegisterScenes();
        Application.LoadLevel(scene);
        Engine.Frame();
        Engine.Frame();
    }

    public static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
