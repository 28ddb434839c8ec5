/// <summary>
/// A vault prize: how many it holds and what it gives, with level and quality ranges.
/// </summary>
public class VaultPrizeData
{
    public string Id;
    public int Amount;
    public int PrizeType;
    public string PrizeId;
    public int PrizeAmount;
    public int PrizeMinLevel;
    public int PrizeMaxLevel;
    public int PrizeMinQuality;
    public int PrizeMaxQuality;
    public ServerPrizeData ServerPrize;
}
