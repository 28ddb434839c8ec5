using System.Collections.Generic;
using System.Xml.XPath;
using UnityEngine;

public class GuildData
{
    /// <summary>
    /// DEFAULT_MEMBERS and MAX_PENDING_REQUESTS below are both 20.
    /// </summary>
    private const int DEFAULT_MEMBERS = 20;

    public string Id;
    public string Name;
    public string Description;
    public string Logo;
    public GuildMode Mode;
    public int MinimumHonorPoints;
    public int AverageHonorPoints;
    public int TotalHonorPoints;
    public int WarsWon;
    public int WarsLost;
    public int Currency;
    public int UpgradeFinishTime;
    public string ActiveWarId;
    public int LastUpdateTime;
    public GuildWarData ActiveWarData;
    public List<string> BoughtUpgrades;
    public List<GuildMemberData> Members;
    public List<PendingJoinGuildRequestData> PendingJoinGuildRequests;
    public List<PendingInviteGuildRequestData> PendingInviteGuildRequests;

    public const int MAX_PENDING_REQUESTS = 20;

    public GuildData()
    {
    }

    /// <summary>
    /// Currency changes go through AddCurrency and RemoveCurrency.
    /// </summary>
    public void AddCurrency(int toAdd)
    {
    }
	
    public void RemoveCurrency(int toRemove)
    {
    }

    public void RemoveMember(string playerId)
    {
    }
	
    private void UpdatePositions()
    {
    }
	
    private void UpdateHonorPoints()
    {
    }
	
    /// <summary>
    /// Takes the current server time, against which each request's expiry is checked.
    /// </summary>
    public void RemoveExpiredRequests(int serverTime)
    {
    }
	
    public void StartUpgrade(GuildUpgradeEntry guildUpgrade, int serverTime)
    {
    }

    /// <summary>
    /// Applies a GuildUpdateData, whose fields use short names.
    /// </summary>
    public void UpdateFromData(GuildUpdateData updateData)
    {
    }
}
