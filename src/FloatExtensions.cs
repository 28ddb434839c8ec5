public static class FloatExtensions
{
	public static int ConvertToUnixSecondsUTC(this float seconds)
	{
		return (int)seconds;
	}
}
