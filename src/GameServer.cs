using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Facade for server commands. Each request method takes a callback whose first argument is a bool,
/// followed by a typed result when the command returns one.
/// </summary>
public class GameServer : MonoBehaviorSingleton<GameServer> {
    /// <summary>
    /// ABOUT_TO_BE_IDLE_TIME (255) sits below this limit (300); keep that order when tuning either
    /// value.
    /// </summary>
    public const int MAX_SERVER_IDLE_TIME = 300;
    public const int ABOUT_TO_BE_IDLE_TIME = 255;

    public GameServerClientProtocolType clientProtocolType;
    public bool editorAutoRestartOnError;
    public int editorSimUnderAttackTimes;
    public int editorSimServerDownTimes;
    public int editorSimServerNotFoundTimes;

    GameServerClient client;
    float idleTime;
    bool lastIdleState;
    string sessionCookie;
    string serverVersion;
    ServerTimeData serverTime;
    bool serverError;
    string serverErrorDescription;
    GameServerErrorType serverErrorType;
    bool connected;
    bool lastRealTimeInitialized;

    public event Action<bool> OnIdleChanged;

    protected override void Initialize() {
    }

    public void Update() {
    }

    public void UpdateIdle(float deltaTime) {
    }

    /// <summary>
    /// Two overloads: one for callbacks that carry only the bool, and a generic one for callbacks
    /// that also carry a typed result. flushQueue defaults to false.
    /// </summary>
    void EnqueueCommand(GameServerCommand cmd, Action<bool> theEvent, bool flushQueue = false) {
    }

    void EnqueueCommand<T1>(GameServerCommand cmd, Action<bool, T1> theEvent, bool flushQueue = false) {
    }

    public void ReadPlayerData(string playerId, Action<bool, PlayerData> theEvent) {
    }

    public void PlayerNotIdle(Action<bool> theEvent) {
    }

    public void BuyResources(KeyValueCollection resources, Action<bool> theEvent) {
    }

    /// <summary>
    /// Commands that take serverTime get it from the caller instead of reading the serverTime
    /// field.
    /// </summary>
    public void RechargeEnergy(int serverTime, Action<bool> theEvent) {
    }

    public void ReadSquadData(string playerId, Action<bool, SquadData> theEvent) {
    }

    public void RemoveHeroFromSquadDeployList(HeroData hero, Action<bool> theEvent) {
    }

    public void AddHeroToSquadDeployList(HeroData hero, int slot, Action<bool> theEvent) {
    }

    public void SetInfoSquadData(SquadData squadData, string name, Action<bool> theEvent) {
    }

    public void RemoveHero(SquadData squadData, HeroData hero, Action<bool> theEvent) {
    }

    public void CreateMultiplayerBattle(string mapId, string opponentId, int battleTime, Action<bool, MultiplayerBattleData> theEvent) {
    }

    public void CreateMultiplayerRevengeBattle(string mapId, string opponentId, int battleTime, Action<bool, MultiplayerBattleData> theEvent) {
    }

    public void UpdateMultiplayerBattleResult(MultiplayerBattleData battleData, BattleUserEventData[] userEvents, Action<bool, UpdateMultiPlayerBattleDataResultResponse> theEvent) {
    }

    public void ReadBattleLog(Action<bool, MultiplayerBattleLogData> theEvent) {
    }

    public void ClearNewBattles(Action<bool> theEvent) {
    }

    public void QueryLeaderboard(string leaderboardId, Action<bool, LeaderboardData> theEvent) {
    }

    public void CreateSinglePlayerBattle(SinglePlayerEntry singlePlayerEntry, int battleTime, Action<bool, SinglePlayerBattleData> theEvent) {
    }

    public void UpdateSinglePlayerBattleResult(int serverTime, SinglePlayerBattleData battleData, BattleUserEventData[] userEvents, Action<bool, SinglePlayerUpdateResultData> theEvent) {
    }

    public void CreateQuestArenaBattle(QuestData questData, int battleTime, Action<bool, QuestArenaBattleData> theEvent) {
    }

    public void UpdateQuestArenaBattleResult(QuestArenaBattleData battleData, BattleUserEventData[] userEvents, Action<bool, QuestArenaUpdateResultData> theEvent) {
    }

    public void FindOpponent(Action<bool, FindOpponentResultData> theEvent) {
    }

    public void ReadMultiplayerBattle(string battleId, Action<bool, MultiplayerBattleData> theEvent) {
    }

    public void ReadBattleConstantsMasterList(Action<bool, BattleConstantsMasterList> theEvent) {
    }

    public void ReadGameConstantsMasterList(Action<bool, GameConstantsMasterList> theEvent) {
    }

    public void ReadSkillsMasterList(Action<bool, SkillMasterList> theEvent) {
    }

    public void ReadProjectilesMasterList(Action<bool, ProjectileMasterList> theEvent) {
    }

    public void ReadAvatarsMasterList(Action<bool, AvatarMasterList> theEvent) {
    }

    public void ReadAvatarsLevelsMasterList(Action<bool, AvatarLevelMasterList> theEvent) {
    }

    public void ReadAvatarsViewsMasterList(Action<bool, AvatarViewMasterList> theEvent) {
    }

    public void ReadWeaponsMasterList(Action<bool, WeaponMasterList> theEvent) {
    }

    public void ReadWeaponsLevelsMasterList(Action<bool, WeaponLevelMasterList> theEvent) {
    }

    public void ReadWeaponsViewsMasterList(Action<bool, WeaponViewMasterList> theEvent) {
    }

    public void ReadAvatarsLevelsParametersMasterList(Action<bool, AvatarLevelParametersMasterList> theEvent) {
    }

    public void ReadSinglePlayerMasterList(Action<bool, SinglePlayerMasterList> theEvent) {
    }

    public void ReadSinglePlayerEventsMasterList(Action<bool, SinglePlayerEventsMasterList> theEvent) {
    }

    public void ReadBuildingsMasterList(Action<bool, BuildingMasterList> theEvent) {
    }

    public void ReadBuildingsLevelsMasterList(Action<bool, BuildingLevelMasterList> theEvent) {
    }

    public void ReadGearsMasterList(Action<bool, GearMasterList> theEvent) {
    }

    public void ReadBoostsMasterList(Action<bool, BoostMasterList> theEvent) {
    }

    public void ReadHeroNamesMasterList(Action<bool, HeroNameMasterList> theEvent) {
    }

    public void ReadResourcesMasterList(Action<bool, ResourceMasterList> theEvent) {
    }

    public void ReadTutorialStepsMasterList(Action<bool, TutorialStepMasterList> theEvent) {
    }

    public void ReadShopMasterList(Action<bool, ShopMasterList> theEvent) {
    }

    public void ReadTransmutationPrizesMasterList(Action<bool, TransmutationPrizesMasterList> theEvent) {
    }

    public void ReadShopMarketMasterList(Action<bool, ShopMarketMasterList> theEvent) {
    }

    public void ReadGuildShopMasterList(Action<bool, GuildShopMasterList> theEvent) {
    }

    public void ReadCampaignsMasterList(Action<bool, CampaignMasterList> theEvent) {
    }

    public void ReadMapNodeMasterList(Action<bool, MapNodeMasterList> theEvent) {
    }

    public void ReadMultiPlayerPrizesMasterList(Action<bool, MultiPlayerPrizesMasterList> theEvent) {
    }

    public void ReadAvatarCombinationMasterList(Action<bool, AvatarCombinationMasterList> theEvent) {
    }

    public void ReadAchievementsMasterList(Action<bool, AchievementMasterList> theEvent) {
    }

    public void ReadGuildUpgradeMasterList(Action<bool, GuildUpgradeMasterList> theEvent) {
    }

    public void Login(Action<bool, LoginData> theEvent) {
    }

    public void SwitchLogin(string playerId, string token, Action<bool, LoginStatus> theEvent) {
    }

    public void HireTavernHero(HireType hireType, Action<bool, TavernHireData> theEvent) {
    }

    public void SacrificeHeroes(HeroData heroToEvolve, HeroData[] heroesToSacrifice, Action<bool, HeroData> theEvent) {
    }

    public void CollectMineGold(int collectTime, Action<bool> theEvent) {
    }

    public void EquipGear(GearEntry gear, int slot, Action<bool> theEvent) {
    }

    public void UnequipGear(int slot, Action<bool> theEvent) {
    }

    public void SellGear(GearEntry gear, Action<bool> theEvent) {
    }

    public void ActivateBoost(BoostEntry boost, int slot, int serverTime, Action<bool> theEvent) {
    }

    public void SellBoost(BoostEntry boost, Action<bool> theEvent) {
    }

    public void StartBuildingUpgrade(BuildingData building, int serverTime, Action<bool> theEvent) {
    }

    public void EndBuildingUpgrade(BuildingData building, int serverTime, Action<bool> theEvent) {
    }

    public void SpeedupBuildingUpgrade(BuildingData building, int serverTime, Action<bool> theEvent) {
    }

    public void GetQuestTemplate(string questId, Action<bool, QuestTemplateData> theEvent) {
    }

    public void NextTutorialStep(int serverTime, Action<bool> theEvent) {
    }

    public void StartTutorial(string tutorialId, int serverTime, Action<bool> theEvent) {
    }

    /// <summary>
    /// BuyShop, RestorePurchases and BuyGuildShop all report their rewards as a list of
    /// PrizeResult.
    /// </summary>
    public void BuyShop(ShopEntry shopEntry, int serverTime, string token, Action<bool, List<PrizeResult>> theEvent) {
    }

    public void RestorePurchases(int serverTime, string data, Action<bool, List<PrizeResult>> theEvent) {
    }

    public void StartHeroCombination(AvatarCombinationEntry combination, HeroData hero1, HeroData hero2, int serverTime, Action<bool> theEvent) {
    }

    public void EndHeroCombination(int serverTime, Action<bool, HeroData> theEvent) {
    }

    public void SpeedupHeroCombination(int serverTime, Action<bool, HeroData> theEvent) {
    }

    public void StartTrainingHero(HeroData hero, int slot, int serverTime, Action<bool> theEvent) {
    }

    public void EndTrainingHero(int slot, bool refresh, int serverTime, Action<bool> theEvent) {
    }

    public void StartFrozenHero(MapNodeEntry entry, int serverTime, Action<bool> theEvent) {
    }

    public void EndFrozenHero(MapNodeEntry entry, int serverTime, Action<bool, PrizeResult> theEvent) {
    }

    /// <summary>
    /// Batch overload: a list of requests in and a list of responses out. The next overload handles
    /// one notification with an explicit request type.
    /// </summary>
    public void ProcessNotification(List<PlayerNotificationRequestData> request, int serverTime, Action<bool, List<PlayerNotificationResponseData>> theEvent) {
    }

    public void ProcessNotification(PlayerNotificationData notificationData, PlayerNotificationRequestType processMode, int serverTime, Action<bool, PlayerNotificationResponseData> theEvent) {
    }

    public void RollVault(int serverTime, Action<bool, VaultPrizeResult> theEvent) {
    }

    public void ClaimAchievement(string achievementId, int iteration, int serverTime, Action<bool, PrizeResult> theEvent) {
    }

    public void CreateGuild(string name, string description, string logo, GuildMode mode, int minimumHonorPoints, int serverTime, Action<bool, GuildData> theEvent) {
    }

    public void UpdateGuild(string name, string description, string logo, GuildMode mode, int minimumHonorPoints, int serverTime, Action<bool> theEvent) {
    }

    public void JoinGuild(string guildId, int serverTime, Action<bool, JoinGuildResponse> theEvent) {
    }

    public void RequestJoinGuild(string guildId, int serverTime, Action<bool, RequestJoinGuildResponse> theEvent) {
    }

    public void CancelRequestJoinGuild(Action<bool> theEvent) {
    }

    public void AcceptRejectJoinGuildRequests(string[] acceptPlayerIds, string[] rejectPlayerIds, int serverTime, Action<bool, GuildMemberData[]> theEvent) {
    }

    public void ReadGuild(string guildId, Action<bool, GuildData> theEvent) {
    }

    public void KickFromGuild(string playerIdToKick, Action<bool> theEvent) {
    }

    public void LeaveGuild(Action<bool> theEvent) {
    }

    public void ListGuilds(string searchText, Action<bool, List<GuildData>> theEvent) {
    }

    public void FindGuildMembers(string searchText, Action<bool, List<GuildInviteMemberData>> theEvent) {
    }

    public void RequestInviteGuild(string playerIdToInvite, int serverTime, Action<bool, PendingInviteGuildRequestData> theEvent) {
    }

    public void ReadGuildChat(int lastSequence, Action<bool, List<ChatEntryData>> theEvent) {
    }

    public void AddGuildChatEntry(ChatEntryMessageType messageType, string messageText, Action<bool, ChatEntryData> theEvent) {
    }

    public void BuyGuildShop(GuildShopEntry shopEntry, int serverTime, Action<bool, List<PrizeResult>> theEvent) {
    }

    /// <summary>
    /// The callback carries a second bool alongside the first.
    /// </summary>
    public void StartGuildUpgrade(GuildUpgradeEntry upgradeEntry, int serverTime, Action<bool, bool> theEvent) {
    }

    public void ChangeGuildMemberType(GuildMemberData guildMember, GuildMemberType memberType, Action<bool, GuildMemberData> theEvent) {
    }

    public void StartGuildWar(Action<bool, GuildWarData> theEvent) {
    }

    public void CreateGuildBattle(string opponentId, int battleTime, Action<bool, GuildBattleData> theEvent) {
    }

    public void UpdateGuildBattleResult(GuildBattleData battleData, BattleUserEventData[] userEvents, Action<bool, bool> theEvent) {
    }

    public void UpdateGuildWarState(Action<bool> theEvent) {
    }

    public void ReadGuildWar(Action<bool, GuildWarData> theEvent) {
    }

    public void TransmutationOffer(List<TransmutationOffer> offerRequests, int serverTime, Action<bool> theEvent) {
    }

    public void TransmutationPull(int serverTime, Action<bool, PrizeData> theEvent) {
    }

    public void SetSessionCookie(string cookie) {
    }

    public void SetServerVersion(string version) {
    }

    public void SetConnected(bool connected) {
    }

    /// <summary>
    /// Takes a DateTime, while the command methods take serverTime as an int.
    /// </summary>
    public void SetServerTime(DateTime serverTime) {
    }

    public void SetError(string description, GameServerErrorType errorType) {
    }

    public void ResetError() {
    }
}
