/// <summary>
/// Resource record with name, description and icon, plus const ids for the gold and random
/// resources.
/// </summary>
public class ResourceEntry : MasterListEntry
{
	public const string GOLD_RESOURCE_ID = "gold";
	public const string RANDOM_RESOURCE_ID = "random";
	public string Name;
	public string Description;
	public string Icon;
}
