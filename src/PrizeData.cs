/// <summary>
/// normalizedProbability is set only for prizes drawn at random (FromRandom).
/// </summary>
public class PrizeData
{
    public PrizeType PrizeType;
    public string PrizeId;
    public int Amount;
    public bool FromRandom;
    public double normalizedProbability;
}
