/// <summary>
/// A prize as the server describes it: type, id, amount, and level and quality ranges.
/// </summary>
public class ServerPrizeData
{
    public ServerPrizeType PrizeType;
    public string PrizeId;
    public int PrizeAmount;
    public int PrizeMinLevel;
    public int PrizeMaxLevel;
    public int PrizeMinQuality;
    public int PrizeMaxQuality;
}
