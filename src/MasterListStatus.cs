/// <summary>
/// Two-state version comparison result: SameVersion (0) or NewVersion (1).
/// </summary>
public enum MasterListStatus
{
	SameVersion,
	NewVersion
}
