/// <summary>
/// Carries what a login returns: the status with its description and retry delay, the session
/// cookie, the player's data, new battles against the player, the active quest, vault, sales, guild
/// and guild war, changes in guild membership and notifications.
/// </summary>
public class LoginData
{
    public LoginStatus status;
    public string statusDescription;
    public int retryInTime;
    public int goldLost;

    public string sessionCookie;
    public string serverVersion;

    public PlayerData playerData;
    public MultiplayerBattleData[] newBattles;
    public string[] newBattlesRevengeOpponentIds;
    public QuestData activeQuest;
    public VaultData activeVault;
    public ActiveLimitedTimeSaleData[] activeLimitedTimeSales;
    public GuildData guildData;
    public GuildWarData guildWarData;
    
    public bool kickedFromGuild;
    public string kickedFromGuildId;

    public GuildJoinStatus joinGuildRequestStatus;
    public string joinGuildRequestStatusGuildId;
    public bool developerMasterList;

    public int masterListUniqueIdentifier;

    public string platform = null;
    public string token = null;

    public PlayerNotificationData[] activeNotifications;
}
