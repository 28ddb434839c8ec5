/// <summary>
/// A vault template: texts and image, repetitions, roll costs in gems and gold, expiry, tiers and
/// prizes.
/// </summary>
public class VaultTemplateData
{
    public string Id;
    public string VaultName;
    public string VaultDescription;
    public string VaultImage;
    public int VaultRepetitions;
    public int RollCostGems;
    public int RollCostGold;
    public int ExpirationTimeSeconds;
    public int ExpirationTimeDays;
    public QuestTemplateArenaTierData[] Tiers;
    public VaultPrizeData[] VaultPrizes;
}
