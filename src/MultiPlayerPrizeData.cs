/*
 * Records which honor prizes a player has claimed as a list of prize ids; Claim appends without
 * checking, IsClaimed looks for any matching id, and Clear forgets them all so each can be claimed
 * again.
 */
using System.Collections.Generic;

public class MultiPlayerPrizeData
{
    public string multiPlayerPrizeId;
}

public class MultiPlayerPrizeProgressData
{
    private List<MultiPlayerPrizeData> Prizes;

    public MultiPlayerPrizeProgressData()
    {
        Prizes = new List<MultiPlayerPrizeData>();
	}

    public void Claim(string multiPlayerPrizeId)
    {
        MultiPlayerPrizeData prize = new MultiPlayerPrizeData();
        prize.multiPlayerPrizeId = multiPlayerPrizeId;
        Prizes.Add(prize);
    }

    public bool IsClaimed(string multiPlayerPrizeId)
    {
        return Prizes.Exists(prize => prize.multiPlayerPrizeId == multiPlayerPrizeId);
    }

    public void Clear()
    {
        Prizes.Clear();
    }

}
