/// <summary>
/// Comparison filters for quest requirements: None (0), then inclusion, equality and ordered
/// comparisons.
/// </summary>
public enum QuestRequirementFilterType
{
	None,
	Include,
	Exclude,
	Equal,
	NotEqual,
	Above,
	AboveEqual,
	Below,
	BelowEqual
}
