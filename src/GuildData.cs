/*
 * State of a guild as the client holds it: settings, honor totals, wars, currency, bought
 * upgrades, members and pending requests. Adding or removing a member re-sorts the list by honor
 * and recomputes positions and totals. Capacity and shop level come from the bought upgrades of
 * their type, counting the last one only once its upgrade time has passed. UpdateFromData replaces
 * several fields, the lists included, with those of a compact update.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using UnityEngine;

public class GuildData
{
    /// <summary>
    /// The member limit with no capacity upgrade; each finished capacity upgrade adds its amount.
    /// </summary>
    private const int DEFAULT_MEMBERS = 20;
    private const int DEFAULT_SHOP_LEVEL = 1;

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

    /// <summary>
    /// Seconds a join request or an invitation waits for its answer.
    /// </summary>
    public const int REQUEST_EXPIRATION_TIME = 3 * 24 * 3600;

    public GuildData()
    {
        BoughtUpgrades = new List<string>();
        Members = new List<GuildMemberData>();
        PendingJoinGuildRequests = new List<PendingJoinGuildRequestData>();
        PendingInviteGuildRequests = new List<PendingInviteGuildRequestData>();
    }

    public int MaxMembers
    {
        // Two finished capacity upgrades of amount 5 give 20 + 10 = 30 members.
        get { return DEFAULT_MEMBERS + FinishedUpgradesAmount(GuildUpgradeType.GuildCapacity); }
    }

    /// <summary>
    /// The guild shop offers the rows up to this level.
    /// </summary>
    public int ShopLevel
    {
        // One finished shop upgrade of amount 1 raises the shop level from 1 to 2.
        get { return DEFAULT_SHOP_LEVEL + FinishedUpgradesAmount(GuildUpgradeType.GuildShop); }
    }

    /// <summary>
    /// The bought upgrades of that type, the last one only once UpgradeFinishTime has come.
    /// </summary>
    private int FinishedUpgradesAmount(GuildUpgradeType type)
    {
        // Upgrades are kept in the order bought, so only the last can still be running, and it is
        // left out while UpgradeFinishTime is ahead of now. With three bought and the last still
        // running, only the first two count.
        int finished = BoughtUpgrades.Count - ((UpgradeFinishTime > Time.realtimeSinceStartup.ConvertToUnixSecondsUTC()) ? 1 : 0);
        int amount = 0;
        for (int i = 0; i < finished; i++)
        {
            // Every bought id must have a row in the guild upgrade list.
            GuildUpgradeEntry upgrade = GuildUpgradeMasterList.Instance.GetEntry(BoughtUpgrades[i]);
            if (upgrade.Type == type)
                amount += upgrade.Amount;
        }
        return amount;
    }

    public void AddCurrency(int toAdd)
    {
        Currency += toAdd;
    }
	
    public void RemoveCurrency(int toRemove)
    {
        Currency -= toRemove;
    }

    public void AddMember(GuildMemberData member)
    {
        // Positions and honor totals are recomputed after every member change made through these
        // methods.
        Members.Add(member);
        UpdatePositions();
        UpdateHonorPoints();
    }

    public void RemoveMember(string playerId)
    {
        Members.RemoveAll(member => member.PlayerId == playerId);
        UpdatePositions();
        UpdateHonorPoints();
    }
	
    private void UpdatePositions()
    {
        // Sorted by honor, highest first. Each member's old position is copied into LastPosition
        // before the new 1-based one is set. Ties can come out in any order, since List.Sort is
        // not stable.
        Members.Sort((a, b) => b.HonorPoints.CompareTo(a.HonorPoints));
        for (int i = 0; i < Members.Count; i++)
        {
            Members[i].LastPosition = Members[i].Position;
            Members[i].Position = i + 1;
        }
    }
	
    private void UpdateHonorPoints()
    {
        TotalHonorPoints = 0;
        foreach (GuildMemberData member in Members)
            TotalHonorPoints += member.HonorPoints;
        // Integer average, rounded down: 250 over 3 members gives 83. An empty guild gives 0
        // instead of dividing by zero.
        AverageHonorPoints = (Members.Count > 0) ? TotalHonorPoints / Members.Count : 0;
    }
	
    public void RemoveExpiredRequests(int serverTime)
    {
        // A request expires at its expiration time exactly: one with time 1000 is removed at
        // server time 1000.
        PendingJoinGuildRequests.RemoveAll(request => request.expirationTime <= serverTime);
        PendingInviteGuildRequests.RemoveAll(request => request.expirationTime <= serverTime);
    }
	
    public void StartUpgrade(GuildUpgradeEntry guildUpgrade, int serverTime)
    {
        // Spends the guild currency, records the id last in the bought list and sets the finish
        // time. FinishedUpgradesAmount leaves this upgrade out until that time.
        RemoveCurrency(guildUpgrade.CostGuildCurrency);
        BoughtUpgrades.Add(guildUpgrade.Id);
        UpgradeFinishTime = serverTime + guildUpgrade.UpgradeTime;
    }

    /// <summary>
    /// The lists are replaced, not merged. Id, name, description, logo, the honor fields and the
    /// war data keep their values, and positions and totals are not recomputed.
    /// </summary>
    public void UpdateFromData(GuildUpdateData updateData)
    {
        Mode = updateData.mo;
        WarsWon = updateData.ww;
        WarsLost = updateData.wl;
        Currency = updateData.cu;
        UpgradeFinishTime = updateData.uf;
        ActiveWarId = updateData.aw;
        LastUpdateTime = updateData.lu;
        BoughtUpgrades = updateData.bu;
        Members = updateData.me;
        PendingJoinGuildRequests = updateData.pj;
        PendingInviteGuildRequests = updateData.pi;
    }
}
