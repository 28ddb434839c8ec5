using System.Collections.Generic;

/// <summary>
/// Records one claimed multiplayer prize by its id.
/// </summary>
public class MultiPlayerPrizeData
{
    public string multiPlayerPrizeId;
}

public class MultiPlayerPrizeProgressData
{
    private List<MultiPlayerPrizeData> Prizes;

    public MultiPlayerPrizeProgressData()
    {
	}

    public void Claim(string multiPlayerPrizeId)
    {
    }

    /// <summary>
    /// This throws if Prizes was never assigned, since the constructor does not create the list.
    /// </summary>
    public void Clear()
    {
        Prizes.Clear();
    }

}
