using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Starts the built play program, types the lines into it and reads what it prints.</summary>
public static class Player
{
    /// <summary>A two-team game with every setting in and the penalty square out of the way.</summary>
    public static readonly string[] Settings =
    {
        "set teamNum 2", "set penaltySpot 13", "set penaltyNum 1", "set overlapNum 1", "set catchNum 1", "set loseNum 1",
    };

    public static string Play(params string[] lines)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Play.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process process = Process.Start(start);
        foreach (string line in lines)
        {
            process.StandardInput.WriteLine(line);
        }
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }

    /// <summary>The screens printed after each of the settings and the given actions, in order.</summary>
    public static string[] Screens(params string[] actions) => Play(Settings.Concat(actions).ToArray()).Split("== screen").Skip(1).ToArray();

    /// <summary>
    /// Plays the steps' actions in one game. After each step's last action the screen holds each
    /// '|'-separated line of its expectation, or lacks it where the line starts with '!'.
    /// </summary>
    public static void Expect(params (string[] actions, string expected)[] steps)
    {
        string[] screens = Screens(steps.SelectMany(step => step.actions).ToArray());
        int at = Settings.Length - 1;
        foreach ((string[] actions, string expected) in steps)
        {
            at += actions.Length;
            foreach (string line in expected.Split('|'))
            {
                if (line.StartsWith('!')) Assert.DoesNotContain(line.Substring(1), screens[at]);
                else Assert.Contains(line, screens[at]);
            }
        }
    }

    /// <summary>A throw that brings a new piece in.</summary>
    public static string[] Enter(int master) => new[] { "click master_" + master, "click who_button_2" };

    /// <summary>A throw that moves the piece on the board.</summary>
    public static string[] Move(int master, string piece) => new[] { "click master_" + master, "click who_button_1", "tap " + piece };
}
