/// <summary>
/// Server prize kinds with the same names and values as PrizeType, so an int cast maps each member
/// to its match.
/// </summary>
public enum ServerPrizeType
{
	None,
	Gold,
	Gems,
	Gear,
	Boost,
	Resource,
	Hero,
	HeroXp
}
