/// <summary>
/// Transmutation offer kinds: None (0), then Gear, Boost and Resource.
/// </summary>
public enum TransmutationOfferType
{
	None,
	Gear,
	Boost,
	Resource
}
