/*
 * Carries a leaderboard as received: its id, expiry time and ranked entries, each with a position,
 * score and player.
 */
using System.Collections.Generic;

public class LeaderboardData
{
    public const string LEADERBOARD_DEFAULT_ID = "default";

    public string Id;
    public List<LeaderboardEntryData> Entries;
    public int ExpirationTime;
}

public class LeaderboardEntryData
{
    public int Position;
    public int Score;
    public string PlayerId;
    public string PlayerName;
}
