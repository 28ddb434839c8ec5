/// <summary>
/// Single-player map dot kinds: Normal (0) or Boss (1).
/// </summary>
public enum SinglePlayerDotType
{
	Normal = 0,
	Boss = 1
}
