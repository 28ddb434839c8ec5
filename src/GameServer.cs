/*
 * Client-side gateway to the game's server, as a singleton component. Each public request builds a
 * command, in many cases after changing the local player data first, and enqueues it on a
 * GameServerClient; most requests call FlushQueue right after, while the master-list reads do not.
 * EnqueueCommand wires the callbacks: a good answer merges any returned player data and passes
 * typed user data to the caller, and a failure passes false and a default result. Idle seconds are
 * counted while connected, with a warning event near the limit and an expiry error at the limit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameServer : MonoBehaviorSingleton<GameServer> {
    /// <summary>
    /// Idle seconds after which the session is marked expired. ABOUT_TO_BE_IDLE_TIME, 45 seconds
    /// earlier, raises the idle warning.
    /// </summary>
    public const int MAX_SERVER_IDLE_TIME = 300;
    public const int ABOUT_TO_BE_IDLE_TIME = 255;

    /// <summary>
    /// PlayerPrefs key that keeps the player id between runs. An empty value means no id yet, and
    /// Login then makes a guest id.
    /// </summary>
    private const string PLAYER_ID_KEY = "playerId";

    public GameServerClientProtocolType clientProtocolType;
    public bool editorAutoRestartOnError;
    public int editorSimUnderAttackTimes;
    public int editorSimServerDownTimes;
    public int editorSimServerNotFoundTimes;

    GameServerClient client;
    /// <summary>
    /// Seconds since the last enqueued command or ResetError; counted only while connected.
    /// </summary>
    float idleTime;
    /// <summary>
    /// The idle state last announced, so OnIdleChanged fires only on a change.
    /// </summary>
    bool lastIdleState;
    string sessionCookie;
    string serverVersion;
    ServerTimeData serverTime;
    /// <summary>
    /// Set by SetError and cleared by ResetError. While it is set, reaching the idle limit raises
    /// no new error.
    /// </summary>
    bool serverError;
    string serverErrorDescription;
    GameServerErrorType serverErrorType;
    bool connected;
    bool lastRealTimeInitialized;

    /// <summary>
    /// Raised with true when idle time reaches ABOUT_TO_BE_IDLE_TIME, and with false on the next
    /// connected update after a request resets the count.
    /// </summary>
    public event Action<bool> OnIdleChanged;

    protected override void Initialize() {
        // The Dummy protocol type selects the offline protocol; any other value selects the online
        // one.
        if (clientProtocolType == GameServerClientProtocolType.Dummy)
            client = new GameServerClient(new GameServerClientProtocolDummy());
        else
            client = new GameServerClient(new GameServerClientProtocolBlacklord());
        serverTime = new ServerTimeData();
    }

    public void Update() {
        // Pumps the client every frame, then adds the frame's delta to the idle count.
        client.Update();
        UpdateIdle(Time.deltaTime);
    }

    public void UpdateIdle(float deltaTime) {
        if (!connected)
            return;
        idleTime += deltaTime;
        // Example: after 255 idle seconds the warning fires once. At 300, SetError runs once,
        // because serverError then blocks repeats.
        bool idle = idleTime >= ABOUT_TO_BE_IDLE_TIME;
        if (idle != lastIdleState) {
            lastIdleState = idle;
            if (OnIdleChanged != null)
                OnIdleChanged(idle);
        }
        if (idleTime >= MAX_SERVER_IDLE_TIME && !serverError)
            SetError("Session expired after " + MAX_SERVER_IDLE_TIME + " seconds idle", GameServerErrorType.UserIdle);
    }

    public int ServerTime {
        // Read from ServerTimeData, which SetServerTime initialises at login.
        get { return serverTime.GetServerTime(); }
    }

    /// <summary>
    /// Whether a request waits to go out or for its answer.
    /// </summary>
    public bool Waiting {
        // Forwards the client's own waiting state.
        get { return client.Waiting; }
    }

    PlayerData Player {
        // Comes from GameManager's login data, so any request that uses Player needs that data to
        // be in place.
        get { return GameManager.Instance.LoginData.playerData; }
    }

    public string SessionCookie {
        get { return sessionCookie; }
    }

    public string PlayerId {
        // The stored id, which stays empty until Login or SwitchLogin stores one.
        get { return PlayerPrefs.GetString(PLAYER_ID_KEY); }
    }

    void EnqueueCommand(GameServerCommand cmd, Action<bool> theEvent, bool flushQueue = false) {
        // Adapts a callback with no result to the typed overload, dropping the user data.
        EnqueueCommand<object>(cmd, (ok, userData) => theEvent(ok), flushQueue);
    }

    void EnqueueCommand<T1>(GameServerCommand cmd, Action<bool, T1> theEvent, bool flushQueue = false) {
        // On success, player data in the answer is merged first, so the caller's callback sees the
        // updated player. When the protocol supplied no user data, it is read from the answer's
        // UserData parameter and converted from JSON to T1. Example: ReadSquadData receives a
        // SquadData built from that parameter.
        cmd.OnResponseOkCallback = (parameters, userData) => {
            TakeOverPlayerData(parameters);
            object result;
            if (userData == null && parameters != null && parameters.TryGetValue(ResponseParam.UserData, out result))
                userData = ParametersUtil.FromJson(result, typeof(T1));
            theEvent(true, (T1)userData);
        };
        cmd.OnResponseErrorCallback = (status, errorDescription) => {
            // Only ServerError status sets the error state. Every failure passes false and
            // default(T1) to the caller.
            if (status == GameServerCommandResponseStatus.ServerError)
                SetError(errorDescription, GameServerErrorType.Error);
            theEvent(false, default(T1));
        };
        // Any request counts as activity and restarts the idle count.
        idleTime = 0;
        client.EnqueueCommand(cmd);
        if (flushQueue)
            client.FlushQueue();
    }

    /// <summary>
    /// The callback, once what the server accepted has gone to analytics.
    /// </summary>
    static Action<bool> Reporting(Action report, Action<bool> theEvent) {
        // The report runs only on success and before the caller's callback, so failed requests are
        // never reported.
        return ok => {
            if (ok)
                report();
            theEvent(ok);
        };
    }

    static Action<bool, T> Reporting<T>(Action<T> report, Action<bool, T> theEvent) {
        // Typed form: the report also receives the result, before the caller does.
        return (ok, result) => {
            if (ok)
                report(result);
            theEvent(ok, result);
        };
    }

    /// <summary>
    /// A battle's end goes to analytics with the gold and gems among its prizes.
    /// </summary>
    static Action<bool, T> ReportingEnd<T>(BattleData battle, Func<T, PrizeData[]> prizes, Func<T, PrizeData> unlockedPrize, Action<bool, T> theEvent) {
        // Gold and gem prize amounts are summed separately, and a null prize array counts as none.
        // Example: prizes of 100 gold, 50 gold and 5 gems report 150 gold and 5 gems.
        return Reporting<T>(result => {
            PrizeData[] won = prizes(result) ?? new PrizeData[0];
            GameEventTracker.ReportBattleEnded(battle, won.Where(prize => prize.PrizeType == PrizeType.Gold).Sum(prize => prize.Amount), won.Where(prize => prize.PrizeType == PrizeType.Gems).Sum(prize => prize.Amount), won, unlockedPrize(result));
        }, theEvent);
    }

    /// <summary>
    /// The offline backend changes the session's player itself; the online one sends it back as JSON.
    /// </summary>
    void TakeOverPlayerData(Dictionary<string, object> parameters) {
        object playerData;
        // The data is applied only when the answer holds a Hashtable under PlayerData and login
        // data exists; otherwise the player is left as it is.
        if (parameters != null && parameters.TryGetValue(ResponseParam.PlayerData, out playerData) && playerData is Hashtable && GameManager.Instance.LoginData != null)
            ParametersUtil.SetFromJson(Player, (Hashtable)playerData);
    }

    public void ReadPlayerData(string playerId, Action<bool, PlayerData> theEvent) {
    }

    public void PlayerNotIdle(Action<bool> theEvent) {
        // Flushed at once. Like any request, it also restarts the idle count.
        EnqueueCommand(new CmdPlayerNotIdle(), theEvent, true);
    }

    public void BuyResources(KeyValueCollection resources, Action<bool> theEvent) {
        CmdConsumeGems cmd = new CmdConsumeGems();
        cmd.PlayerId = Player.PlayerId;
        cmd.Resources = resources;
        // The gem price is computed here from the resources and sent with the command. On success,
        // the same amount is reported as a gem price.
        cmd.Amount = PlayerData.GetBuyResourcesGemCost(resources);
        EnqueueCommand(cmd, Reporting(() => GameEventTracker.ReportResourcesBought(resources, new PriceData(0, cmd.Amount)), theEvent), true);
    }

    public void RechargeEnergy(int serverTime, Action<bool> theEvent) {
        CmdRechargeEnergy cmd = new CmdRechargeEnergy();
        cmd.PlayerId = Player.PlayerId;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void ReadSquadData(string playerId, Action<bool, SquadData> theEvent) {
        CmdReadSquadData cmd = new CmdReadSquadData();
        // Uses the given player id rather than the session player's.
        cmd.PlayerId = playerId;
        EnqueueCommand(cmd, theEvent, true);
    }

    /// <summary>
    /// The squad, its gear and its boosts change on the client; the server acknowledges them.
    /// </summary>
    public void RemoveHeroFromSquadDeployList(HeroData hero, Action<bool> theEvent) {
        // The local squad changes before sending and is not rolled back if the request fails. The
        // other squad, gear and boost calls below follow the same order.
        Player.Squad.RemoveDeployHero(hero);
        EnqueueCommand(new CmdSquadModify(), theEvent, true);
    }

    /// <summary>
    /// A new deploy slot opens only within the five and the hall of heroes' capacity.
    /// </summary>
    public void AddHeroToSquadDeployList(HeroData hero, int slot, Action<bool> theEvent) {
        SquadData squad = Player.Squad;
        // Only a slot at or past the end of the list is checked against min(MAX_DEPLOY_HEROES,
        // SlotsCapacity). Example: with 4 heroes listed and a capacity of 4, slot 4 fails at once
        // with false and nothing is sent.
        if (slot >= squad.DeployHeroesIds.Count && squad.DeployHeroesIds.Count >= Math.Min(SquadData.MAX_DEPLOY_HEROES, squad.SlotsCapacity)) {
            theEvent(false);
            return;
        }
        squad.RemoveDeployHero(hero);
        // The hero is removed first so it is listed once, then inserted at the slot, clamped to
        // the list end. Example: slot 9 with 3 heroes left inserts at 3.
        squad.AddDeployHero(hero, Math.Min(slot, squad.DeployHeroesIds.Count));
        EnqueueCommand(new CmdSquadModify(), theEvent, true);
    }

    public void SetInfoSquadData(SquadData squadData, string name, Action<bool> theEvent) {
        // Renames the given squad locally, then sends the squad change.
        squadData.Name = name;
        EnqueueCommand(new CmdSquadModify(), theEvent, true);
    }

    public void RemoveHero(SquadData squadData, HeroData hero, Action<bool> theEvent) {
        // The hero leaves the deploy list first and then the squad.
        squadData.RemoveDeployHero(hero);
        squadData.RemoveHero(hero);
        EnqueueCommand(new CmdSquadModify(), theEvent, true);
    }

    public void CreateMultiplayerBattle(string mapId, string opponentId, int battleTime, Action<bool, MultiplayerBattleData> theEvent) {
        CmdMultiplayerBattleCreate cmd = new CmdMultiplayerBattleCreate();
        cmd.PlayerId = Player.PlayerId;
        cmd.MapId = mapId;
        cmd.OpponentId = opponentId;
        cmd.BattleTime = battleTime;
        EnqueueCommand(cmd, theEvent, true);
    }

    /// <summary>
    /// A revenge is a battle against the player who won one against this one.
    /// </summary>
    public void CreateMultiplayerRevengeBattle(string mapId, string opponentId, int battleTime, Action<bool, MultiplayerBattleData> theEvent) {
        // Here the battle time goes through the command's constructor rather than a field.
        CmdCreateMultiplayerRevengeBattleData cmd = new CmdCreateMultiplayerRevengeBattleData(battleTime);
        cmd.PlayerId = Player.PlayerId;
        cmd.MapId = mapId;
        cmd.OpponentId = opponentId;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void UpdateMultiplayerBattleResult(MultiplayerBattleData battleData, BattleUserEventData[] userEvents, Action<bool, UpdateMultiPlayerBattleDataResultResponse> theEvent) {
        CmdMultiplayerBattleResult cmd = new CmdMultiplayerBattleResult();
        cmd.PlayerId = Player.PlayerId;
        cmd.BattleData = battleData;
        cmd.UserEvents = userEvents;
        // Multiplayer results report the claimed prizes and no unlocked prize.
        EnqueueCommand(cmd, ReportingEnd(battleData, response => response.claimedPrizes, response => null, theEvent), true);
    }

    public void ReadBattleLog(Action<bool, MultiplayerBattleLogData> theEvent) {
        CmdReadBattleLog cmd = new CmdReadBattleLog();
        cmd.PlayerId = Player.PlayerId;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void ClearNewBattles(Action<bool> theEvent) {
        CmdClearNewBattles cmd = new CmdClearNewBattles();
        cmd.PlayerId = Player.PlayerId;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void QueryLeaderboard(string leaderboardId, Action<bool, LeaderboardData> theEvent) {
        CmdQueryLeaderboard cmd = new CmdQueryLeaderboard();
        cmd.LeaderboardId = leaderboardId;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void CreateSinglePlayerBattle(SinglePlayerEntry singlePlayerEntry, int battleTime, Action<bool, SinglePlayerBattleData> theEvent) {
        CmdBattleCreate cmd = new CmdBattleCreate();
        cmd.PlayerId = Player.PlayerId;
        cmd.SinglePlayerEntry = singlePlayerEntry;
        cmd.BattleTime = battleTime;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void UpdateSinglePlayerBattleResult(int serverTime, SinglePlayerBattleData battleData, BattleUserEventData[] userEvents, Action<bool, SinglePlayerUpdateResultData> theEvent) {
        CmdCampaignCollect cmd = new CmdCampaignCollect();
        cmd.PlayerId = Player.PlayerId;
        cmd.BattleData = battleData;
        cmd.UserEvents = userEvents;
        // Campaign results report their prizes and their unlocked prize.
        EnqueueCommand(cmd, ReportingEnd(battleData, response => response.prizes, response => response.unlockedPrize, theEvent), true);
    }

    public void CreateQuestArenaBattle(QuestData questData, int battleTime, Action<bool, QuestArenaBattleData> theEvent) {
        CmdCreateQuestArenaBattleData cmd = new CmdCreateQuestArenaBattleData();
        cmd.PlayerId = Player.PlayerId;
        cmd.QuestId = questData.Id;
        cmd.BattleTime = battleTime;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void UpdateQuestArenaBattleResult(QuestArenaBattleData battleData, BattleUserEventData[] userEvents, Action<bool, QuestArenaUpdateResultData> theEvent) {
        CmdQuestArenaCollect cmd = new CmdQuestArenaCollect();
        cmd.PlayerId = Player.PlayerId;
        cmd.BattleData = battleData;
        cmd.UserEvents = userEvents;
        // Quest arena results are reported the same way as campaign results.
        EnqueueCommand(cmd, ReportingEnd(battleData, response => response.prizes, response => response.unlockedPrize, theEvent), true);
    }

    public void FindOpponent(Action<bool, FindOpponentResultData> theEvent) {
        CmdFindOpponent cmd = new CmdFindOpponent();
        cmd.CurrentPlayerId = Player.PlayerId;
        // The cost is captured before sending, because TakeOverPlayerData may change the player
        // before the report runs.
        PriceData cost = new PriceData(Player.SelectOpponentCost, 0);
        EnqueueCommand(cmd, Reporting<FindOpponentResultData>(result => GameEventTracker.ReportFindOpponentCost(cost), theEvent), true);
    }

    public void ReadMultiplayerBattle(string battleId, Action<bool, MultiplayerBattleData> theEvent) {
        CmdReadMultiplayerBattle cmd = new CmdReadMultiplayerBattle();
        cmd.PlayerId = Player.PlayerId;
        cmd.BattleId = battleId;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void ReadBattleConstantsMasterList(Action<bool, BattleConstantsMasterList> theEvent) {
        // Master-list reads are queued without a flush.
        EnqueueCommand(new CmdReadMasterListEntries<BattleConstantsMasterList, ConstantEntry>(), theEvent);
    }

    public void ReadGameConstantsMasterList(Action<bool, GameConstantsMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<GameConstantsMasterList, ConstantEntry>(), theEvent);
    }

    public void ReadSkillsMasterList(Action<bool, SkillMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<SkillMasterList, SkillEntry>(), theEvent);
    }

    public void ReadProjectilesMasterList(Action<bool, ProjectileMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<ProjectileMasterList, ProjectileEntry>(), theEvent);
    }

    public void ReadAvatarsMasterList(Action<bool, AvatarMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<AvatarMasterList, AvatarEntry>(), theEvent);
    }

    public void ReadAvatarsLevelsMasterList(Action<bool, AvatarLevelMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<AvatarLevelMasterList, AvatarLevelEntry>(), theEvent);
    }

    public void ReadAvatarsViewsMasterList(Action<bool, AvatarViewMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<AvatarViewMasterList, AvatarViewEntry>(), theEvent);
    }

    public void ReadWeaponsMasterList(Action<bool, WeaponMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<WeaponMasterList, WeaponEntry>(), theEvent);
    }

    public void ReadWeaponsLevelsMasterList(Action<bool, WeaponLevelMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<WeaponLevelMasterList, WeaponLevelEntry>(), theEvent);
    }

    public void ReadWeaponsViewsMasterList(Action<bool, WeaponViewMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<WeaponViewMasterList, WeaponViewEntry>(), theEvent);
    }

    public void ReadAvatarsLevelsParametersMasterList(Action<bool, AvatarLevelParametersMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<AvatarLevelParametersMasterList, AvatarLevelParametersEntry>(), theEvent);
    }

    public void ReadSinglePlayerMasterList(Action<bool, SinglePlayerMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<SinglePlayerMasterList, SinglePlayerEntry>(), theEvent);
    }

    public void ReadSinglePlayerEventsMasterList(Action<bool, SinglePlayerEventsMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<SinglePlayerEventsMasterList, SinglePlayerEventEntry>(), theEvent);
    }

    public void ReadBuildingsMasterList(Action<bool, BuildingMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<BuildingMasterList, BuildingEntry>(), theEvent);
    }

    public void ReadBuildingsLevelsMasterList(Action<bool, BuildingLevelMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<BuildingLevelMasterList, BuildingLevelEntry>(), theEvent);
    }

    public void ReadGearsMasterList(Action<bool, GearMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<GearMasterList, GearEntry>(), theEvent);
    }

    public void ReadBoostsMasterList(Action<bool, BoostMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<BoostMasterList, BoostEntry>(), theEvent);
    }

    public void ReadHeroNamesMasterList(Action<bool, HeroNameMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<HeroNameMasterList, HeroNameEntry>(), theEvent);
    }

    public void ReadResourcesMasterList(Action<bool, ResourceMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<ResourceMasterList, ResourceEntry>(), theEvent);
    }

    public void ReadTutorialStepsMasterList(Action<bool, TutorialStepMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<TutorialStepMasterList, TutorialStepEntry>(), theEvent);
    }

    public void ReadShopMasterList(Action<bool, ShopMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<ShopMasterList, ShopEntry>(), theEvent);
    }

    public void ReadTransmutationPrizesMasterList(Action<bool, TransmutationPrizesMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<TransmutationPrizesMasterList, TransmutationPrizeEntry>(), theEvent);
    }

    public void ReadShopMarketMasterList(Action<bool, ShopMarketMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<ShopMarketMasterList, ShopMarketEntry>(), theEvent);
    }

    public void ReadGuildShopMasterList(Action<bool, GuildShopMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<GuildShopMasterList, GuildShopEntry>(), theEvent);
    }

    public void ReadCampaignsMasterList(Action<bool, CampaignMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<CampaignMasterList, CampaignEntry>(), theEvent);
    }

    public void ReadMapNodeMasterList(Action<bool, MapNodeMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<MapNodeMasterList, MapNodeEntry>(), theEvent);
    }

    public void ReadMultiPlayerPrizesMasterList(Action<bool, MultiPlayerPrizesMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<MultiPlayerPrizesMasterList, MultiPlayerPrizeEntry>(), theEvent);
    }

    public void ReadAvatarCombinationMasterList(Action<bool, AvatarCombinationMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<AvatarCombinationMasterList, AvatarCombinationEntry>(), theEvent);
    }

    public void ReadAchievementsMasterList(Action<bool, AchievementMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<AchievementMasterList, AchievementEntry>(), theEvent);
    }

    public void ReadGuildUpgradeMasterList(Action<bool, GuildUpgradeMasterList> theEvent) {
        EnqueueCommand(new CmdReadMasterListEntries<GuildUpgradeMasterList, GuildUpgradeEntry>(), theEvent);
    }

    public void Login(Action<bool, LoginData> theEvent) {
        string playerId = PlayerPrefs.GetString(PLAYER_ID_KEY);
        // A first run has no stored id. A guest id, made of the prefix and a 32-digit hex GUID, is
        // stored and saved before the login request.
        if (playerId == "") {
            playerId = PlayerData.GUEST_PLAYER_ID_PREFIX + Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString(PLAYER_ID_KEY, playerId);
            PlayerPrefs.Save();
        }
        // On success, the cookie, server version and clock are set and the connection is marked,
        // which starts idle counting, all before the caller's callback.
        EnqueueCommand(new CmdLogin(playerId), (bool ok, LoginData loginData) => {
            if (ok) {
                SetSessionCookie(loginData.sessionCookie);
                SetServerVersion(loginData.serverVersion);
                // The login answer holds no time: the server's clock is taken to be the game's.
                SetServerTime(DateTimeOffset.FromUnixTimeSeconds(Time.realtimeSinceStartup.ConvertToUnixSecondsUTC()).UtcDateTime);
                SetConnected(true);
            }
            theEvent(ok, loginData);
        }, true);
    }

    public void SwitchLogin(string playerId, string token, Action<bool, LoginStatus> theEvent) {
        EnqueueCommand(new CmdSwitchLogin(playerId, token), (bool ok, LoginStatus status) => {
            if (ok) {
                // Only an accepted switch replaces the stored id, so the next Login uses the
                // switched player.
                PlayerPrefs.SetString(PLAYER_ID_KEY, playerId);
                PlayerPrefs.Save();
            }
            theEvent(ok, status);
        }, true);
    }

    /// <summary>
    /// Each hire type has its price, and its hero the quality of the type.
    /// </summary>
    public void HireTavernHero(HireType hireType, Action<bool, TavernHireData> theEvent) {
        // Prices are indexed by the hire type's integer value, 0 to 2, and the hero's quality is
        // that same value cast. A type outside 0..2 makes the array index throw.
        int[] gold = { GameConstants.TavernHire1Gold, GameConstants.TavernHire2Gold, GameConstants.TavernHire3Gold };
        int[] gems = { GameConstants.TavernHire1Gems, GameConstants.TavernHire2Gems, GameConstants.TavernHire3Gems };
        PriceData price = new PriceData(gold[(int)hireType], gems[(int)hireType]);
        // A shortfall in either currency fails at once, before anything changes.
        if (Player.Gold < price.Gold || Player.Gems < price.Gems) {
            theEvent(false, null);
            return;
        }
        TavernHireData hire = new TavernHireData();
        // The hero is hired locally with the price before the request is sent.
        hire.hero = Player.HireHero(price);
        hire.hero.SetQuality((HeroQuality)hireType);
        hire.prizes = new List<PrizeData>();
        EnqueueCommand(new CmdHireTavernHero(price), ok => {
            if (ok)
                GameEventTracker.ReportHeroHired(hire.hero, price);
            theEvent(ok, hire);
        }, true);
    }

    public void SacrificeHeroes(HeroData heroToEvolve, HeroData[] heroesToSacrifice, Action<bool, HeroData> theEvent) {
        // The gold cost is per sacrificed hero: 3 heroes cost three times
        // AltarHeroSacrificeCostGold.
        PriceData cost = new PriceData(GameConstants.AltarHeroSacrificeCostGold * heroesToSacrifice.Length, 0);
        if (Player.Gold < cost.Gold) {
            theEvent(false, null);
            return;
        }
        Player.SacrificeHeroes(heroToEvolve, heroesToSacrifice);
        // The command carries the evolved hero's XP and level as they stand after the local
        // sacrifice.
        EnqueueCommand(new CmdSacrificeHero(heroToEvolve.Xp, heroToEvolve.Level), ok => {
            if (ok)
                GameEventTracker.ReportHeroesSacrificed(cost, heroToEvolve, heroesToSacrifice);
            theEvent(ok, heroToEvolve);
        }, true);
    }

    public void CollectMineGold(int collectTime, Action<bool> theEvent) {
        CmdMinesCollect cmd = new CmdMinesCollect();
        cmd.BuildingsData = Player.Buildings;
        cmd.PlayerId = Player.PlayerId;
        // lastCoins is read when the report runs, after the answer's player data has been merged.
        EnqueueCommand(cmd, Reporting(() => GameEventTracker.ReportMinesCollected(Player.Buildings.Mines.lastCoins), theEvent), true);
    }

    public void EquipGear(GearEntry gear, int slot, Action<bool> theEvent) {
        Player.Squad.EquipGear(gear, slot);
        EnqueueCommand(new CmdSquadModify(), theEvent, true);
    }

    public void UnequipGear(int slot, Action<bool> theEvent) {
        Player.Squad.UnequipGear(slot);
        EnqueueCommand(new CmdSquadModify(), theEvent, true);
    }

    public void SellGear(GearEntry gear, Action<bool> theEvent) {
        Player.SellGear(gear, Player.Squad);
        EnqueueCommand(new CmdSquadModify(), theEvent, true);
    }

    /// <summary>
    /// An activated boost leaves the inventory for the squad.
    /// </summary>
    public void ActivateBoost(BoostEntry boost, int slot, int serverTime, Action<bool> theEvent) {
        Player.Inventory.RemoveBoost(boost);
        Player.Squad.ActivateBoost(boost, slot, serverTime);
        // Boost changes use their own command, while the gear calls send a plain squad change.
        EnqueueCommand(new CmdSquadPowerUpsModify(), theEvent, true);
    }

    public void SellBoost(BoostEntry boost, Action<bool> theEvent) {
        // Selling a boost is applied locally and sent as a squad change.
        Player.SellBoost(boost);
        EnqueueCommand(new CmdSquadModify(), theEvent, true);
    }

    public void StartBuildingUpgrade(BuildingData building, int serverTime, Action<bool> theEvent) {
        CmdBuildingUpgradeStart cmd = new CmdBuildingUpgradeStart();
        cmd.BuildingsData = Player.Buildings;
        cmd.Id = building.Id;
        EnqueueCommand(cmd, Reporting(() => GameEventTracker.ReportBuildingUpgradeStart(building), theEvent), true);
    }

    public void EndBuildingUpgrade(BuildingData building, int serverTime, Action<bool> theEvent) {
        CmdBuildingUpgradeComplete cmd = new CmdBuildingUpgradeComplete();
        cmd.BuildingsData = Player.Buildings;
        cmd.Id = building.Id;
        EnqueueCommand(cmd, Reporting(() => GameEventTracker.ReportBuildingUpgradeEnd(building), theEvent), true);
    }

    public void SpeedupBuildingUpgrade(BuildingData building, int serverTime, Action<bool> theEvent) {
        CmdBuildingUpgradeComplete cmd = new CmdBuildingUpgradeComplete();
        cmd.BuildingsData = Player.Buildings;
        cmd.Id = building.Id;
        cmd.Speedup = true;
        // The gem cost is worked out before sending from the upgrade time left, building.UpEndTime
        // - serverTime.
        int cost = PlayerData.GetRushGemCost(building.UpEndTime - serverTime);
        EnqueueCommand(cmd, Reporting(() => GameEventTracker.ReportBuildingUpgradeSpeedup(building, cost), theEvent), true);
    }

    public void GetQuestTemplate(string questId, Action<bool, QuestTemplateData> theEvent) {
        CmdGetQuestTemplate cmd = new CmdGetQuestTemplate();
        cmd.QuestId = questId;
        EnqueueCommand(cmd, theEvent, true);
    }

    /// <summary>
    /// The step the player ends goes to analytics, with whether it was the tutorial's last.
    /// </summary>
    public void NextTutorialStep(int serverTime, Action<bool> theEvent) {
        string tutorialId = Player.ActiveTutorialId;
        // The tutorial and step are captured before sending, because the merged answer moves the
        // player on. A null active tutorial afterwards marks the step as the last.
        int step = Player.ActiveTutorialStep;
        CmdNextTutorialStep cmd = new CmdNextTutorialStep();
        cmd.PlayerId = Player.PlayerId;
        EnqueueCommand(cmd, Reporting(() => GameEventTracker.ReportTutorialStep(tutorialId, TutorialStepMasterList.Instance.GetStep(tutorialId, step).ScriptId, step, Player.ActiveTutorialId == null), theEvent), true);
    }

    public void StartTutorial(string tutorialId, int serverTime, Action<bool> theEvent) {
        CmdStartTutorial cmd = new CmdStartTutorial();
        cmd.PlayerId = Player.PlayerId;
        cmd.TutorialId = tutorialId;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void BuyShop(ShopEntry shopEntry, int serverTime, string token, Action<bool, List<PrizeResult>> theEvent) {
        CmdConsumeDataWithPrizes cmd = new CmdConsumeDataWithPrizes();
        cmd.PlayerId = Player.PlayerId;
        cmd.ShopEntry = shopEntry;
        cmd.Data = token;
        EnqueueCommand(cmd, ReportingShop(serverTime, theEvent), true);
    }

    public void RestorePurchases(int serverTime, string data, Action<bool, List<PrizeResult>> theEvent) {
        CmdConsumeDataWithPrizes cmd = new CmdConsumeDataWithPrizes();
        cmd.PlayerId = Player.PlayerId;
        cmd.Data = data;
        EnqueueCommand(cmd, ReportingShop(serverTime, theEvent), true);
    }

    static Action<bool, List<PrizeResult>> ReportingShop(int serverTime, Action<bool, List<PrizeResult>> theEvent) {
        // One report per prize result, with each shop entry looked up by the result's source id.
        return Reporting<List<PrizeResult>>(results => results.ForEach(result => GameEventTracker.ReportShopBought(ShopMasterList.Instance.GetEntry(result.sourceId), serverTime, new PrizeData[] { result.prizeData }, null)), theEvent);
    }

    /// <summary>
    /// One combination at a time, for the gold of its quality.
    /// </summary>
    public void StartHeroCombination(AvatarCombinationEntry combination, HeroData hero1, HeroData hero2, int serverTime, Action<bool> theEvent) {
        CmdConsumeGold cmd = new CmdConsumeGold();
        // The gold cost follows the quality of the pair of heroes.
        cmd.Amount = SageTowerData.GetCombinationCostGold(SageTowerData.GetCombinationQuality(hero1, hero2));
        // Refused without sending when the sage tower is already combining or gold is short.
        if (Player.Buildings.SageTower.IsCombining || Player.Gold < cmd.Amount) {
            theEvent(false);
            return;
        }
        Player.StartHeroCombination(combination, hero1, hero2, serverTime);
        EnqueueCommand(cmd, theEvent, true);
    }

    public void EndHeroCombination(int serverTime, Action<bool, HeroData> theEvent) {
        // Both kinds of ending are worked out locally first and share SendCombinationEnd.
        HeroData hero = Player.EndHeroCombination(serverTime);
        SendCombinationEnd(hero, new CmdEndHeroCombination(hero), theEvent);
    }

    public void SpeedupHeroCombination(int serverTime, Action<bool, HeroData> theEvent) {
        HeroData hero = Player.SpeedupHeroCombination(serverTime);
        SendCombinationEnd(hero, new CmdSpeedupHeroCombination(hero), theEvent);
    }

    /// <summary>
    /// No hero means the player could not end the combination.
    /// </summary>
    void SendCombinationEnd(HeroData hero, GameServerCommand cmd, Action<bool, HeroData> theEvent) {
        if (hero == null) {
            theEvent(false, null);
            return;
        }
        EnqueueCommand(cmd, ok => theEvent(ok, hero), true);
    }

    /// <summary>
    /// Training starts as the training grounds' upgrade command does, with the hero and its slot.
    /// </summary>
    public void StartTrainingHero(HeroData hero, int slot, int serverTime, Action<bool> theEvent) {
        CmdBuildingUpgradeStart cmd = new CmdBuildingUpgradeStart();
        cmd.BuildingsData = Player.Buildings;
        cmd.Id = BuildingData.TRAINING_GROUNDS_ID;
        cmd.Hero = hero;
        cmd.Slot = slot;
        // The report gives the gold for the chosen slot at the training grounds' current level.
        EnqueueCommand(cmd, Reporting(() => GameEventTracker.ReportStartTrainingHero(Player.Buildings.TrainingGrounds.LevelEntry.GoldPerSlot[slot]), theEvent), true);
    }

    public void EndTrainingHero(int slot, bool refresh, int serverTime, Action<bool> theEvent) {
        CmdHeroTrainingComplete cmd = new CmdHeroTrainingComplete();
        cmd.BuildingsData = Player.Buildings;
        cmd.Slot = slot;
        cmd.Refresh = refresh;
        EnqueueCommand(cmd, Reporting(() => {
            // A refresh reports its gem cost for the slot; a plain end is reported with no amount.
            if (refresh)
                GameEventTracker.ReportRefreshTrainingHero(Player.Buildings.TrainingGrounds.LevelEntry.RefreshGemsPerSlot[slot]);
            else
                GameEventTracker.ReportEndTrainingHero();
        }, theEvent), true);
    }

    public void StartFrozenHero(MapNodeEntry entry, int serverTime, Action<bool> theEvent) {
        // The hero is frozen locally before the request.
        Player.StartFrozenHero(entry, serverTime);
        EnqueueCommand(new CmdCampaignFreezeHero(), theEvent, true);
    }

    public void EndFrozenHero(MapNodeEntry entry, int serverTime, Action<bool, PrizeResult> theEvent) {
        HeroData hero = Player.EndFrozenHero(entry, serverTime);
        // When the local thaw gives no hero, the call fails at once. Otherwise the result is built
        // locally from the node id, the hero's avatar id and its level.
        if (hero == null) {
            theEvent(false, default(PrizeResult));
            return;
        }
        PrizeResult result = new PrizeResult();
        result.prizeData = PrizeData.CreateHeroPremium(entry.Id, hero.AvatarId, 1, hero.Level);
        result.heroes = new List<HeroData> { hero };
        result.sourceId = entry.Id;
        EnqueueCommand(new CmdCampaignUnfreezeHero(), ok => theEvent(ok, result), true);
    }

    public void ProcessNotification(List<PlayerNotificationRequestData> request, int serverTime, Action<bool, List<PlayerNotificationResponseData>> theEvent) {
        EnqueueCommand(new CmdProcessNotification(Player.PlayerId, request), theEvent, true);
    }

    public void ProcessNotification(PlayerNotificationData notificationData, PlayerNotificationRequestType processMode, int serverTime, Action<bool, PlayerNotificationResponseData> theEvent) {
        List<PlayerNotificationRequestData> request = new List<PlayerNotificationRequestData> { new PlayerNotificationRequestData(notificationData.Id, processMode) };
        // Wraps one notification in a list. On success the first response is passed on; on
        // failure, null.
        ProcessNotification(request, serverTime, (ok, responses) => theEvent(ok, ok ? responses[0] : null));
    }

    public void RollVault(int serverTime, Action<bool, VaultPrizeResult> theEvent) {
        CmdVaultCollect cmd = new CmdVaultCollect();
        cmd.UserId = Player.PlayerId;
        // Gold and gems are captured before the roll. On success, the report is the drop in each
        // currency plus the prize when it is in that currency. Example: 1000 gold before, 900
        // after and a 50 gold prize report 1000 - 900 + 50 = 150 gold.
        int gold = Player.Gold, gems = Player.Gems;
        EnqueueCommand(cmd, Reporting<VaultPrizeResult>(result => {
            PrizeData prize = result.prizeData;
            GameEventTracker.ReportVaultRoll(new PriceData(gold - Player.Gold + (prize.PrizeType == PrizeType.Gold ? prize.Amount : 0), gems - Player.Gems + (prize.PrizeType == PrizeType.Gems ? prize.Amount : 0)));
        }, theEvent), true);
    }

    public void ClaimAchievement(string achievementId, int iteration, int serverTime, Action<bool, PrizeResult> theEvent) {
        CmdAchievementClaim cmd = new CmdAchievementClaim();
        cmd.PlayerId = Player.PlayerId;
        cmd.AchievementId = achievementId;
        cmd.Iteration = iteration;
        // The report carries the claimed prize.
        EnqueueCommand(cmd, Reporting<PrizeResult>(result => GameEventTracker.ReportAchievementPrize(result.prizeData), theEvent), true);
    }

    public void CreateGuild(string name, string description, string logo, GuildMode mode, int minimumHonorPoints, int serverTime, Action<bool, GuildData> theEvent) {
        EnqueueCommand(new CmdCreateGuild(Player.PlayerId, name, description, logo, mode, minimumHonorPoints), theEvent, true);
    }

    public void UpdateGuild(string name, string description, string logo, GuildMode mode, int minimumHonorPoints, int serverTime, Action<bool> theEvent) {
        EnqueueCommand(new CmdUpdateGuild(Player.PlayerId, name, description, logo, mode, minimumHonorPoints), theEvent, true);
    }

    public void JoinGuild(string guildId, int serverTime, Action<bool, JoinGuildResponse> theEvent) {
        EnqueueCommand(new CmdJoinGuild(Player.PlayerId, guildId), theEvent, true);
    }

    public void RequestJoinGuild(string guildId, int serverTime, Action<bool, RequestJoinGuildResponse> theEvent) {
        EnqueueCommand(new CmdRequestJoinGuild(Player.PlayerId, guildId), theEvent, true);
    }

    public void CancelRequestJoinGuild(Action<bool> theEvent) {
        EnqueueCommand(new CmdCancelRequestJoinGuild(Player.PlayerId), theEvent, true);
    }

    public void AcceptRejectJoinGuildRequests(string[] acceptPlayerIds, string[] rejectPlayerIds, int serverTime, Action<bool, GuildMemberData[]> theEvent) {
        EnqueueCommand(new CmdAcceptRejectJoinGuildRequests(Player.PlayerId, acceptPlayerIds, rejectPlayerIds), theEvent, true);
    }

    public void ReadGuild(string guildId, Action<bool, GuildData> theEvent) {
        EnqueueCommand(new CmdReadGuild(Player.PlayerId, guildId), theEvent, true);
    }

    public void KickFromGuild(string playerIdToKick, Action<bool> theEvent) {
        EnqueueCommand(new CmdKickFromGuild(Player.PlayerId, playerIdToKick), theEvent, true);
    }

    public void LeaveGuild(Action<bool> theEvent) {
        EnqueueCommand(new CmdLeaveGuild(Player.PlayerId), theEvent, true);
    }

    public void ListGuilds(string searchText, Action<bool, List<GuildData>> theEvent) {
        EnqueueCommand(new CmdListGuilds(Player.PlayerId, searchText), theEvent, true);
    }

    public void FindGuildMembers(string searchText, Action<bool, List<GuildInviteMemberData>> theEvent) {
        EnqueueCommand(new CmdFindGuildMembers(Player.PlayerId, searchText), theEvent, true);
    }

    public void RequestInviteGuild(string playerIdToInvite, int serverTime, Action<bool, PendingInviteGuildRequestData> theEvent) {
        EnqueueCommand(new CmdRequestInviteGuild(Player.PlayerId, playerIdToInvite), theEvent, true);
    }

    public void ReadGuildChat(int lastSequence, Action<bool, List<ChatEntryData>> theEvent) {
        EnqueueCommand(new CmdReadGuildChat(Player.PlayerId, lastSequence), theEvent, true);
    }

    public void AddGuildChatEntry(ChatEntryMessageType messageType, string messageText, Action<bool, ChatEntryData> theEvent) {
        EnqueueCommand(new CmdAddGuildChatEntry(Player.PlayerId, messageType, messageText), theEvent, true);
    }

    public void BuyGuildShop(GuildShopEntry shopEntry, int serverTime, Action<bool, List<PrizeResult>> theEvent) {
        EnqueueCommand(new CmdBuyGuildShop(shopEntry, serverTime) { PlayerId = Player.PlayerId }, theEvent, true);
    }

    public void StartGuildUpgrade(GuildUpgradeEntry upgradeEntry, int serverTime, Action<bool, bool> theEvent) {
        EnqueueCommand(new CmdStartGuildUpgrade(upgradeEntry, serverTime) { PlayerId = Player.PlayerId }, theEvent, true);
    }

    public void ChangeGuildMemberType(GuildMemberData guildMember, GuildMemberType memberType, Action<bool, GuildMemberData> theEvent) {
        EnqueueCommand(new CmdChangeGuildMemberType(Player.PlayerId, guildMember.PlayerId, memberType), theEvent, true);
    }

    public void StartGuildWar(Action<bool, GuildWarData> theEvent) {
        EnqueueCommand(new CmdStartGuildWar() { PlayerId = Player.PlayerId }, theEvent, true);
    }

    public void CreateGuildBattle(string opponentId, int battleTime, Action<bool, GuildBattleData> theEvent) {
        EnqueueCommand(new CmdCreateGuildBattleData() { PlayerId = Player.PlayerId, OpponentId = opponentId, BattleTime = battleTime }, theEvent, true);
    }

    public void UpdateGuildBattleResult(GuildBattleData battleData, BattleUserEventData[] userEvents, Action<bool, bool> theEvent) {
        // Guild battle ends are reported with no prizes, because a null array counts as none.
        EnqueueCommand(new CmdUpdateGuildBattleDataResult(battleData) { PlayerId = Player.PlayerId }, ReportingEnd(battleData, result => null, result => null, theEvent), true);
    }

    public void UpdateGuildWarState(Action<bool> theEvent) {
        EnqueueCommand(new CmdUpdateGuildWarState() { PlayerId = Player.PlayerId }, theEvent, true);
    }

    public void ReadGuildWar(Action<bool, GuildWarData> theEvent) {
        EnqueueCommand(new CmdReadGuildWar() { PlayerId = Player.PlayerId }, theEvent, true);
    }

    public void TransmutationOffer(List<TransmutationOffer> offerRequests, int serverTime, Action<bool> theEvent) {
        CmdTransmutationTrade cmd = new CmdTransmutationTrade();
        cmd.PlayerId = Player.PlayerId;
        cmd.Offers = offerRequests;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void TransmutationPull(int serverTime, Action<bool, PrizeData> theEvent) {
        CmdTransmutationTrade cmd = new CmdTransmutationTrade();
        cmd.PlayerId = Player.PlayerId;
        EnqueueCommand(cmd, theEvent, true);
    }

    public void SetSessionCookie(string cookie) {
        sessionCookie = cookie;
    }

    public void SetServerVersion(string version) {
        serverVersion = version;
    }

    public void SetConnected(bool connected) {
        // The connected flag gates idle counting in UpdateIdle.
        this.connected = connected;
    }

    public void SetServerTime(DateTime serverTime) {
        // Initialises the server clock that ServerTime reads.
        this.serverTime.Init(serverTime);
    }

    public void SetError(string description, GameServerErrorType errorType) {
        // Records the error and its type. The flag also stops UpdateIdle from raising the expiry
        // again.
        serverError = true;
        serverErrorDescription = description;
        serverErrorType = errorType;
    }

    public void ResetError() {
        serverError = false;
        serverErrorDescription = null;
        serverErrorType = GameServerErrorType.None;
        // Clearing also restarts the idle count, so the session gets a full 300 idle seconds again
        // after a reset.
        idleTime = 0;
    }
}
