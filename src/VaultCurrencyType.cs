/// <summary>
/// Currency kinds for VaultEntry: Gold, which is the default zero value, or Gem.
/// </summary>
public enum VaultCurrencyType
{
	Gold,
	Gem
}
