/// <summary>
/// How many times one vault prize has been won.
/// </summary>
public class VaultPrizeProgressData
{
    public string VaultPrizeId;
    public int WonCount;
}
