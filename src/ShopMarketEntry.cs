/*
 * Store-specific price of a shop item: shop, platform and market ids, a CostMarket amount and
 * prefix and suffix strings.
 */
using System;

[Serializable]
public class ShopMarketEntry : MasterListEntry
{
	public string ShopId;
	public string PlatformId;
	public string MarketId;
	public int CostMarket;
	public string CostMarketPrefix;
	public string CostMarketSuffix;
}
