/// <summary>
/// Shop entry kinds, valued from Gems (0) to Heroes (5).
/// </summary>
public enum ShopEntryType
{
	Gems,
	Gold,
	XpSages,
	Gears,
	Boosts,
	Heroes
}
