using System.Collections.Generic;

/// <summary>
/// A hire's result: the hero gained and the prizes that came with it.
/// </summary>
public class TavernHireData
{
    public HeroData hero;
    public List<PrizeData> prizes;
}
