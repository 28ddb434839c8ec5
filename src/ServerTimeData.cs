using System;

/// <summary>
/// Keeps the gap between the client and server clocks, so server time can be derived without asking
/// again.
/// </summary>
public class ServerTimeData
{
    private TimeSpan clientToServerOffset;
    private int lastReurnedServerTime;

    public void Init(DateTime serverTime)
    {
        clientToServerOffset = serverTime - DateTime.UtcNow;
    }

    public int GetServerTime()
    {
        int time = (int)new DateTimeOffset(DateTime.UtcNow + clientToServerOffset).ToUnixTimeSeconds();
        lastReurnedServerTime = Math.Max(time, lastReurnedServerTime);
        return lastReurnedServerTime;
    }
}
