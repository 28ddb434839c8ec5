/// <summary>
/// Prize kinds with None at 0; names, order and values match ServerPrizeType member for member.
/// </summary>
public enum PrizeType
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
