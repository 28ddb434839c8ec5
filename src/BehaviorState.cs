/// <summary>
/// Result of a behavior node; RUNNING means not finished yet.
/// </summary>
public enum BehaviorState
{
	NONE,
	OK,
	FAIL,
	RUNNING
}
