/// <summary>
/// Describes one prize by type, id and amount, with optional fields for random draws, instances,
/// end time and origin; the factory methods fill only the fields they take and leave the rest at
/// their defaults.
/// </summary>
public class PrizeData
{
    private const int HERO_XP_PRIZE_AMOUNT = 100;

    public PrizeType PrizeType;
    public string PrizeId;
    public int Amount;
    public bool FromRandom;
    public double normalizedProbability;
    public string InstanceId;
    public int EndTime;
    public PrizeOrigin Origin;

    public static PrizeData Create(PrizeType prizeType, string prizeId, int amount)
    {
        PrizeData prize = new PrizeData();
        prize.PrizeType = prizeType;
        prize.PrizeId = prizeId;
        prize.Amount = amount;
        return prize;
    }

    public static PrizeData CreateInstanceHeroXp(string instanceId, string heroId)
    {
        PrizeData prize = new PrizeData();
        prize.InstanceId = instanceId;
        prize.PrizeType = PrizeType.HeroXp;
        prize.PrizeId = heroId;
        // A hero experience prize made here carries the fixed HERO_XP_PRIZE_AMOUNT, with the
        // hero's id as PrizeId.
        prize.Amount = HERO_XP_PRIZE_AMOUNT;
        return prize;
    }

    public static PrizeData CreateHeroPremium(string instanceId, string heroId, int amount, int level)
    {
        PrizeData prize = new PrizeData();
        prize.InstanceId = instanceId;
        prize.PrizeType = PrizeType.Hero;
        prize.PrizeId = heroId;
        prize.Amount = amount;
        return prize;
    }
}
