/// <summary>
/// Single-player event triggers: BossSpawns (0) and LastWave (1).
/// </summary>
public enum SinglePlayerEventType
{
	BossSpawns,
	LastWave
}
