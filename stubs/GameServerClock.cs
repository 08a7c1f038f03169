// Stands in for the game server's clock: this machine's time in Unix seconds, plus every second that
// the engine stand-in's loop has simulated (frames and pauses), so that waits in the host move it too.
// The seconds of earlier runs are kept in ServerClock.txt beside PlayerPrefs.json (written at quit),
// so the server's time never runs back across a restart.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class GameServerClock
{
    private static double earlierSeconds;
    private static string loadedFrom;

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, "ServerClock.txt"); }
    }

    // The seconds simulated in earlier runs and in this one (the loop's clock).
    private static double SimulatedSeconds
    {
        get
        {
            string folder = Application.persistentDataPath;
            if (loadedFrom != folder)
            {
                string file = FilePath;
                earlierSeconds = File.Exists(file) ? double.Parse(File.ReadAllText(file), CultureInfo.InvariantCulture) : 0;
                loadedFrom = folder;
            }
            return earlierSeconds + EngineLoop.clock;
        }
    }

    public static long Now()
    {
        double machineSeconds = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
        return (long)Math.Floor(machineSeconds + SimulatedSeconds);
    }

    public static void Save()
    {
        double seconds = SimulatedSeconds;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, seconds.ToString("R", CultureInfo.InvariantCulture));
    }

    // A new run reads the file again.
    internal static void Forget()
    {
        loadedFrom = null;
    }
}
