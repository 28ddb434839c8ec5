/// <summary>
/// Master list entry giving a currency kind, an int amount and an array of VaultPrizeData.
/// </summary>
public class VaultEntry : MasterListEntry
{
	public VaultCurrencyType CurrencyType;
	public int CurrencyAmount;
	public VaultPrizeData[] VaultPrizes;
}
