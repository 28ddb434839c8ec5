/// <summary>
/// Sound type enum whose only member is MEDIUM.
/// </summary>
public enum PoolableSoundType
{
	MEDIUM
}
