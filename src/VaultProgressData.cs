using System.Collections.Generic;

/// <summary>
/// Progress is tied to InstanceId; a different instance should reset the prize counts.
/// </summary>
public class VaultProgressData
{
    public int InstanceId = 0;
    public int InstanceRepetitions = 0;
    List<VaultPrizeProgressData> prizes;

    void SetVault(int InstanceId, int VaultRepetitions) { }

    public void IncrementPrizeWonCount(int instanceId, string prizeId) { }
}
