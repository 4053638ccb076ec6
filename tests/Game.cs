/*
 * Runs the player as its own `dotnet` process with one test's actions written to its standard
 * input, and returns everything it printed. Each Game owns one temporary PlayerPrefs file, passed
 * to the player as its argument, so saved state carries from one Play to the next within a test.
 * Get and Set read and rewrite that file as tab-separated key and value lines, between runs. The
 * constructor seeds it before the first run, and Dispose removes it.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

// Runs the player, as a player starts it, on this test's own PlayerPrefs file.
public sealed class Game : IDisposable
{
    /// <summary>
    /// Started puts these two actions ahead of a test's own, so that test plays after the start
    /// screen is gone.
    /// </summary>
    public static readonly string[] Start = { "send StartGame ButtonStart", "wait 2.6" };
    /// <summary>
    /// GetTempFileName creates the file empty, so Get and Set work before the player has ever
    /// saved.
    /// </summary>
    public readonly string Prefs = Path.GetTempFileName();

    public Game(bool toggleOn = true)
    {
        if (toggleOn) Set("toggle", "1");
    }

    public string Play(params string[] actions)
    {
        var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
        info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
        info.ArgumentList.Add(Prefs);
        using var player = Process.Start(info);
        // Standard error is drained in the background while standard output is read, so neither
        // pipe can fill and stall the player.
        var errors = player.StandardError.ReadToEndAsync();
        player.StandardInput.Write(string.Join("\n", actions) + "\n");
        // Closing the input marks the end of the actions.
        player.StandardInput.Close();
        var output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        return output + errors.Result;
    }

    public string Started(params string[] actions) { return Play(Start.Concat(actions).ToArray()); }

    public string Get(string key)
    {
        // Returns null when no line has the key.
        return File.ReadAllLines(Prefs).Select(l => l.Split('\t')).Where(p => p[0] == key).Select(p => p[1]).FirstOrDefault();
    }

    public void Set(string key, string value)
    {
        // Matching on the key plus a tab removes only that exact key, so it ends up once in the
        // file, as the last line.
        var lines = File.ReadAllLines(Prefs).Where(l => !l.StartsWith(key + "\t")).Append(key + "\t" + value);
        File.WriteAllLines(Prefs, lines);
    }

    // A saved game with these figures, at level 1.
    public void Saved(int coin, int experience)
    {
        Set("Coin", "" + coin); Set("Level", "1"); Set("Experience", "" + experience); Set("Hasexperience", "300");
    }

    // Time that passed while the game was closed: the saved start moves back.
    public void StartedAgo(string key, double seconds)
    {
        // The invariant culture keeps the written time independent of the machine's locale.
        Set(key, DateTime.Now.AddSeconds(-seconds).ToString(CultureInfo.InvariantCulture));
    }

    public void Dispose() { File.Delete(Prefs); }
}
