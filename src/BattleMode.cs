/// <summary>
/// Battle modes: Conservative first (value 0) and Aggressive second (value 1).
/// </summary>
public enum BattleMode
{
	Conservative,
	Aggressive
}
