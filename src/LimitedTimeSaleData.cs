/// <summary>
/// Describes a timed sale of a shop: its kind, quality class, price discount and amount bonus
/// percents.
/// </summary>
public class LimitedTimeSaleData
{
    public string Id;
    public string Name;
    public LimitedTimeSaleType SaleType;
    public LimitedTimeSaleQualityType SaleQualityType;
    public string ShopId;
    public int PriceDiscountPercent;
    public int AmountIncreasePercent;
    public bool RandomizePrize;
}
