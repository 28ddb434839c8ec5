using System;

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

	/// <summary>
	/// Elo on a SCALE_DOWN scale, at most MAX_RANGE_HONOR_POINTS a battle: a win over an equal takes
	/// half of it, and the more the enemy leads the more a win gives and the less a loss costs.
	/// </summary>
	public static int GetWonHonorPoints(int playerHonorPoints, int enemyHonorPoints)
	{
		return (int)Math.Round(MAX_RANGE_HONOR_POINTS * (1 - GetExpectedScore(playerHonorPoints, enemyHonorPoints)));
	}

	public static int GetLostHonorPoints(int playerHonorPoints, int enemyHonorPoints)
	{
		return (int)Math.Round(MAX_RANGE_HONOR_POINTS * GetExpectedScore(playerHonorPoints, enemyHonorPoints));
	}

	private static double GetExpectedScore(int playerHonorPoints, int enemyHonorPoints)
	{
		return 1 / (1 + Math.Pow(10, (enemyHonorPoints - playerHonorPoints) / SCALE_DOWN));
	}
}
