/// <summary>
/// Fixes MasterList's type arguments to this class and ShopChestRateMasterListEntry.
/// </summary>
public class MasterListShopChestRates : MasterList<MasterListShopChestRates, ShopChestRateMasterListEntry>
{
}
