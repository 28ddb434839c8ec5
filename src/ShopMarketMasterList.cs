/// <summary>
/// Holds ShopMarketEntry items by Id; the shop finds one by matching ShopId.
/// </summary>
public class ShopMarketMasterList : MasterList<ShopMarketMasterList, ShopMarketEntry>
{
}
