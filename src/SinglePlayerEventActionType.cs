/// <summary>
/// Single-player event actions; Dialogue (0) is the only member.
/// </summary>
public enum SinglePlayerEventActionType
{
	Dialogue = 0
}
