// Stands in for the game server's clock: this machine's time in Unix seconds, plus every second that
// the engine stand-in's loop has simulated (frames and pauses), so that waits in the host move it too.
using System;
using UnityEngine;

public static class GameServerClock
{
    public static long Now()
    {
        double machineSeconds = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
        return (long)Math.Floor(machineSeconds + EngineLoop.totalSeconds);
    }
}
