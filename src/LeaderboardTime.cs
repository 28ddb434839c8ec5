/// <summary>
/// Leaderboard time spans of day, week or all time, valued 0 to 2 in declaration order.
/// </summary>
public enum LeaderboardTime
{
	DAY,
	WEEK,
	ALL_TIME
}
