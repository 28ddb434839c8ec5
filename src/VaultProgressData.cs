/*
 * Counts how many times each prize of the current vault instance has been won, creating a count on
 * a prize's first win.
 */
using System.Collections.Generic;

public class VaultProgressData
{
    public int InstanceId = 0;
    public int InstanceRepetitions = 0;
    List<VaultPrizeProgressData> prizes;

    void SetVault(int InstanceId, int VaultRepetitions)
    {
        this.InstanceId = InstanceId;
        InstanceRepetitions = VaultRepetitions;
        prizes = new List<VaultPrizeProgressData>();
    }

    public void IncrementPrizeWonCount(int instanceId, string prizeId)
    {
        // A win for another instance, or the first win, starts a fresh list under that instance
        // and keeps InstanceRepetitions.
        if (prizes == null || instanceId != InstanceId)
            SetVault(instanceId, InstanceRepetitions);
        VaultPrizeProgressData prize = prizes.Find(won => won.VaultPrizeId == prizeId);
        if (prize == null)
        {
            prize = new VaultPrizeProgressData();
            prize.VaultPrizeId = prizeId;
            prizes.Add(prize);
        }
        prize.WonCount++;
    }

    public int GetWonCount(string prizeId)
    {
        // Reads the current list whatever instance it belongs to; before any win the count is 0.
        VaultPrizeProgressData prize = prizes == null ? null : prizes.Find(won => won.VaultPrizeId == prizeId);
        return prize == null ? 0 : prize.WonCount;
    }
}
