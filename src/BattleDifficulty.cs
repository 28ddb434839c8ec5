/// <summary>
/// Battle difficulty levels, from VERY_EASY at zero up to NIGHTMARE at five.
/// </summary>
public enum BattleDifficulty
{
	VERY_EASY = 0,
	EASY,
	NORMAL,
	HARD,
	VERY_HARD,
	NIGHTMARE
}
