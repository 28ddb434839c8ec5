/*
 * Estimates server time from the client clock: Init stores the difference between a given server
 * time and the client's, and GetServerTime adds it back as Unix seconds. Until Init runs, the
 * offset is zero.
 */
using System;

public class ServerTimeData
{
    private TimeSpan clientToServerOffset;
    private int lastReturnedServerTime;

    /// <summary>
    /// The client's clock runs with the game's time since it started.
    /// </summary>
    private static DateTime ClientTime
    {
        get { return DateTimeOffset.FromUnixTimeSeconds(UnityEngine.Time.realtimeSinceStartup.ConvertToUnixSecondsUTC()).UtcDateTime; }
    }

    public void Init(DateTime serverTime)
    {
        clientToServerOffset = serverTime - ClientTime;
    }

    public int GetServerTime()
    {
        int time = (int)new DateTimeOffset(ClientTime + clientToServerOffset).ToUnixTimeSeconds();
        // Returned times never go back, e.g. 1000 after 1005 still returns 1005.
        lastReturnedServerTime = Math.Max(time, lastReturnedServerTime);
        return lastReturnedServerTime;
    }
}
