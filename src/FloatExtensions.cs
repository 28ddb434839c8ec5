public static class FloatExtensions
{
	/// <summary>
	/// The Unix time at which the game started.
	/// </summary>
	private static readonly long START_UNIX_SECONDS = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();

	/// <summary>
	/// The Unix time of the moment that many seconds after the game started.
	/// </summary>
	public static int ConvertToUnixSecondsUTC(this float seconds)
	{
		return (int)(START_UNIX_SECONDS + (long)seconds);
	}
}
