/// <summary>
/// Honor points run from 0 to 5000. Matchmaking searches within 100 points.
/// </summary>
public class MatchMakingScore
{
	public const int MIN_HONOR_POINTS = 0;
	public const int MAX_HONOR_POINTS = 5000;
	public const int MAX_RANGE_HONOR_POINTS = 100;
	/// <summary>
	/// Divisor used to scale honor values down.
	/// </summary>
	private const float SCALE_DOWN = 200f;
}
