/*
 * Static, process-wide store behind the offline commands. Load must run first: it reads every
 * master list from Resources/Data and publishes each as its MasterList Instance. It then copies
 * the game constants into GameConstants and rebuilds the in-memory maps from SaveGameDataStorage.
 * After that, each Set or Add writes its map entry and saves it in the same call, and each Remove
 * drops the entry from both. Players, chats and notifications are loaded from storage on a cache
 * miss, while guilds and battles are read only from their maps.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The offline backend's store: players (kept on disk by SaveGameDataStorage), multiplayer battles by
/// opponent id, and the master lists read from Resources/Data.
/// </summary>
public static class DataCache
{
	public static int OpponentBaseLevel;

	/// <summary>
	/// Every master list field is null until Load sets it.
	/// </summary>
	public static BattleConstantsMasterList MasterListBattleConstants;
	public static GameConstantsMasterList MasterListGameConstants;
	public static SkillMasterList MasterListSkills;
	public static ProjectileMasterList MasterListProjectiles;
	public static AvatarMasterList MasterListHeroes;
	public static AvatarLevelMasterList MasterListHeroLevels;
	public static AvatarViewMasterList MasterListAvatarViews;
	public static WeaponMasterList MasterListWeapons;
	public static WeaponLevelMasterList MasterListWeaponLevels;
	public static WeaponViewMasterList MasterListWeaponViews;
	public static AvatarLevelParametersMasterList MasterListAvatarLevelParameters;
	public static SinglePlayerMasterList MasterListSinglePlayer;
	public static SinglePlayerEventsMasterList MasterListSinglePlayerEvents;
	public static BuildingMasterList MasterListBuildings;
	public static BuildingLevelMasterList MasterListBuildingLevels;
	public static GearMasterList MasterListGears;
	public static BoostMasterList MasterListBoosts;
	public static HeroNameMasterList MasterListHeroNames;
	public static ResourceMasterList MasterListResources;
	public static TutorialStepMasterList MasterListTutorialSteps;
	public static ShopMasterList MasterListShop;
	public static TransmutationPrizesMasterList MasterListTransmutationPrizes;
	public static ShopMarketMasterList MasterListShopMarket;
	public static GuildShopMasterList MasterListGuildShop;
	public static CampaignMasterList MasterListCampaigns;
	public static MapNodeMasterList MasterListMapNodes;
	public static MultiPlayerPrizesMasterList MasterListMultiplayerPrizes;
	public static AvatarCombinationMasterList MasterListAvatarCombinations;
	public static AchievementMasterList MasterListAchievements;
	public static GuildUpgradeMasterList MasterListGuildUpgrades;
	public static MasterListCompositions MasterListCompositions;
	public static MasterListCoupons MasterListCoupons;
	public static MasterListHeroUpgrades MasterListHeroUpgrades;
	public static MasterListLimitedTimeSales MasterListLimitedTimeSales;
	public static MasterListConsumeWithPrizes MasterListConsumeWithPrizes;
	public static MasterListTransmutationOffer MasterListTransmutationOffer;
	public static MasterListVaults MasterListVaults;
	public static MasterListShopChestRates MasterListShopChestRates;
	/// <summary>
	/// The quests with their templates; their start and end times count the seconds since the backend
	/// started.
	/// </summary>
	public static QuestData[] Quests;

	/// <summary>
	/// Loaded players by PlayerId; counts and random picks see only this cache.
	/// </summary>
	private static Dictionary<string, PlayerData> players = new Dictionary<string, PlayerData>();
	/// <summary>
	/// One battle per defending player id: a new battle under the same OpponentUserId replaces the
	/// old one.
	/// </summary>
	private static Dictionary<string, MultiplayerBattleData> battles = new Dictionary<string, MultiplayerBattleData>();
	/// <summary>
	/// Filled only by Load and SetGuildData; GetGuildData never falls back to storage.
	/// </summary>
	private static Dictionary<string, GuildData> guilds = new Dictionary<string, GuildData>();
	private static Dictionary<string, List<PlayerNotificationData>> playerNotifications = new Dictionary<string, List<PlayerNotificationData>>();
	/// <summary>
	/// Chats by guild id, each loaded on its first request.
	/// </summary>
	private static Dictionary<string, ChatData> guildChats = new Dictionary<string, ChatData>();

	/// <summary>
	/// Reads every master list, applies the game constants and reads the players, their defence battles
	/// and the guilds again from their saves.
	/// </summary>
	public static void Load()
	{
		MasterListBattleConstants = LoadMasterList<BattleConstantsMasterList, ConstantEntry>();
		MasterListGameConstants = LoadMasterList<GameConstantsMasterList, ConstantEntry>();
		MasterListSkills = LoadMasterList<SkillMasterList, SkillEntry>();
		MasterListProjectiles = LoadMasterList<ProjectileMasterList, ProjectileEntry>();
		MasterListHeroes = LoadMasterList<AvatarMasterList, AvatarEntry>();
		MasterListHeroLevels = LoadMasterList<AvatarLevelMasterList, AvatarLevelEntry>();
		MasterListAvatarViews = LoadMasterList<AvatarViewMasterList, AvatarViewEntry>();
		MasterListWeapons = LoadMasterList<WeaponMasterList, WeaponEntry>();
		MasterListWeaponLevels = LoadMasterList<WeaponLevelMasterList, WeaponLevelEntry>();
		MasterListWeaponViews = LoadMasterList<WeaponViewMasterList, WeaponViewEntry>();
		MasterListAvatarLevelParameters = LoadMasterList<AvatarLevelParametersMasterList, AvatarLevelParametersEntry>();
		MasterListSinglePlayer = LoadMasterList<SinglePlayerMasterList, SinglePlayerEntry>();
		MasterListSinglePlayerEvents = LoadMasterList<SinglePlayerEventsMasterList, SinglePlayerEventEntry>();
		MasterListBuildings = LoadMasterList<BuildingMasterList, BuildingEntry>();
		MasterListBuildingLevels = LoadMasterList<BuildingLevelMasterList, BuildingLevelEntry>();
		MasterListGears = LoadMasterList<GearMasterList, GearEntry>();
		MasterListBoosts = LoadMasterList<BoostMasterList, BoostEntry>();
		MasterListHeroNames = LoadMasterList<HeroNameMasterList, HeroNameEntry>();
		MasterListResources = LoadMasterList<ResourceMasterList, ResourceEntry>();
		MasterListTutorialSteps = LoadMasterList<TutorialStepMasterList, TutorialStepEntry>();
		MasterListShop = LoadMasterList<ShopMasterList, ShopEntry>();
		MasterListTransmutationPrizes = LoadMasterList<TransmutationPrizesMasterList, TransmutationPrizeEntry>();
		MasterListShopMarket = LoadMasterList<ShopMarketMasterList, ShopMarketEntry>();
		MasterListGuildShop = LoadMasterList<GuildShopMasterList, GuildShopEntry>();
		MasterListCampaigns = LoadMasterList<CampaignMasterList, CampaignEntry>();
		MasterListMapNodes = LoadMasterList<MapNodeMasterList, MapNodeEntry>();
		MasterListMultiplayerPrizes = LoadMasterList<MultiPlayerPrizesMasterList, MultiPlayerPrizeEntry>();
		MasterListAvatarCombinations = LoadMasterList<AvatarCombinationMasterList, AvatarCombinationEntry>();
		MasterListAchievements = LoadMasterList<AchievementMasterList, AchievementEntry>();
		MasterListGuildUpgrades = LoadMasterList<GuildUpgradeMasterList, GuildUpgradeEntry>();
		MasterListCompositions = LoadMasterList<MasterListCompositions, CompositionMasterListEntry>();
		MasterListCoupons = LoadMasterList<MasterListCoupons, CouponMasterListEntry>();
		MasterListHeroUpgrades = LoadMasterList<MasterListHeroUpgrades, HeroUpgradeMasterListEntry>();
		MasterListLimitedTimeSales = LoadMasterList<MasterListLimitedTimeSales, LimitedTimeSaleMasterListEntry>();
		MasterListConsumeWithPrizes = LoadMasterList<MasterListConsumeWithPrizes, ConsumeWithPrizesMasterListEntry>();
		MasterListTransmutationOffer = LoadMasterList<MasterListTransmutationOffer, VaultEntry>();
		MasterListVaults = LoadMasterList<MasterListVaults, VaultEntry>();
		MasterListShopChestRates = LoadMasterList<MasterListShopChestRates, ShopChestRateMasterListEntry>();
		// Quests are not a master list and, unlike the master lists, have no fallback: the
		// Data/Quests asset must exist.
		Quests = MasterListReader.ReadArray<QuestData>(((TextAsset)Resources.Load("Data/Quests")).text);

		// Applied after every list is read; battle constants are loaded but not copied into
		// GameConstants.
		foreach (ConstantEntry constant in MasterListGameConstants.GetEntries())
			GameConstants.SetValue(constant.Id, constant.Value);

		// Clearing first makes Load repeatable: a second call drops every cached player, battle,
		// guild, notification and chat before reloading.
		players.Clear();
		battles.Clear();
		guilds.Clear();
		playerNotifications.Clear();
		guildChats.Clear();
		foreach (GuildData guild in SaveGameDataStorage.Instance.LoadGuilds())
			guilds[guild.Id] = guild;
		// Each saved id goes through GetPlayerData, which caches the player only when storage
		// returns one.
		foreach (string playerId in SaveGameDataStorage.Instance.LoadPlayerIds())
			GetPlayerData(playerId);
		// When two saved battles share one OpponentUserId, the last one read wins.
		foreach (MultiplayerBattleData battleData in SaveGameDataStorage.Instance.LoadBattles())
			battles[battleData.OpponentUserId] = battleData;
	}

	/// <summary>
	/// Reads the text asset named Data/ plus the type's name, for example Data/BoostMasterList, and
	/// parses it with MasterListReader; a missing asset gives a fresh T instead. Either result
	/// becomes MasterList&lt;T, E&gt;.Instance, which is what BoostMasterList.Instance in BoostGUI
	/// reads.
	/// </summary>
	private static T LoadMasterList<T, E>() where T : MasterList<T, E>, new() where E : MasterListEntry, new()
	{
		// The as cast gives null both for a missing asset and for an asset that is not a
		// TextAsset.
		TextAsset data = Resources.Load("Data/" + typeof(T).Name) as TextAsset;
		T masterList = data != null ? MasterListReader.Read<T, E>(data.text) : new T();
		MasterList<T, E>.Instance = masterList;
		return masterList;
	}

	/// <summary>
	/// Caches this very object and saves it at once, so later reads return the instance the caller
	/// passed.
	/// </summary>
	public static void SetPlayerData(PlayerData playerData)
	{
		players[playerData.PlayerId] = playerData;
		SaveGameDataStorage.Instance.Save(playerData);
	}

	/// <summary>
	/// Cache first, then storage. A player that storage cannot find comes back null and is not
	/// cached, so each later call asks storage again.
	/// </summary>
	public static PlayerData GetPlayerData(string playerId)
	{
		PlayerData playerData;
		if (!players.TryGetValue(playerId, out playerData))
		{
			playerData = SaveGameDataStorage.Instance.Load(playerId);
			if (playerData != null)
				players[playerId] = playerData;
		}
		return playerData;
	}

	/// <summary>
	/// Goes through GetPlayerData, so the check may load and cache the player.
	/// </summary>
	public static bool HasPlayerData(string playerId)
	{
		return GetPlayerData(playerId) != null;
	}

	/// <summary>
	/// Removes the player from the cache and deletes its save; its battles, notifications and guild
	/// entries are left as they are.
	/// </summary>
	public static void RemovePlayerData(string playerId)
	{
		players.Remove(playerId);
		SaveGameDataStorage.Instance.Delete(playerId);
	}

	/// <summary>
	/// Counts cached players only; Load caches every saved player that storage returns.
	/// </summary>
	public static int GetNumPlayerData()
	{
		return players.Count;
	}

	/// <summary>
	/// A new list on each call, so callers may change it without touching the cache; the player
	/// objects themselves are shared.
	/// </summary>
	public static List<PlayerData> GetPlayers()
	{
		return new List<PlayerData>(players.Values);
	}

	/// <summary>
	/// Null when no player is cached; otherwise GetRandom picks one from a snapshot list.
	/// </summary>
	public static PlayerData GetRandomPlayerData()
	{
		if (players.Count == 0)
			return null;
		return new List<PlayerData>(players.Values).GetRandom();
	}

	public static void SetGuildData(GuildData guildData)
	{
		guilds[guildData.Id] = guildData;
		SaveGameDataStorage.Instance.SaveGuild(guildData);
	}

	public static GuildData GetGuildData(string guildId)
	{
		// A null id returns null before the lookup, since a Dictionary throws on a null key.
		GuildData guildData = null;
		if (guildId != null)
			guilds.TryGetValue(guildId, out guildData);
		return guildData;
	}

	/// <summary>
	/// A snapshot list holding the same guild objects as the map.
	/// </summary>
	public static List<GuildData> GetGuilds()
	{
		return new List<GuildData>(guilds.Values);
	}

	/// <summary>
	/// A guild's chat, kept beside the guild.
	/// </summary>
	public static ChatData GetGuildChat(string guildId)
	{
		// The first request caches whatever storage returns, even null, and later calls reuse that
		// result.
		if (!guildChats.ContainsKey(guildId))
			guildChats[guildId] = SaveGameDataStorage.Instance.LoadGuildChat(guildId);
		return guildChats[guildId];
	}

	/// <summary>
	/// Keyed by chat.Id, which must equal the guild's id for GetGuildChat to find it again.
	/// </summary>
	public static void SetGuildChat(ChatData chat)
	{
		guildChats[chat.Id] = chat;
		SaveGameDataStorage.Instance.SaveGuildChat(chat);
	}

	/// <summary>
	/// Removes the guild from the map and deletes its save; its cached chat stays in guildChats.
	/// </summary>
	public static void RemoveGuildData(string guildId)
	{
		guilds.Remove(guildId);
		SaveGameDataStorage.Instance.DeleteGuild(guildId);
	}

	/// <summary>
	/// The player's own notifications (gifts, announcements, feature news), kept beside its save.
	/// </summary>
	private static List<PlayerNotificationData> GetPlayerNotifications(string playerId)
	{
		List<PlayerNotificationData> notifications;
		if (!playerNotifications.TryGetValue(playerId, out notifications))
			playerNotifications[playerId] = notifications = SaveGameDataStorage.Instance.LoadNotifications(playerId);
		return notifications;
	}

	public static void AddNotification(PlayerNotificationData notification)
	{
		// An Id that is already set is kept; only a null Id gets a new dashless Guid.
		notification.Id = notification.Id ?? System.Guid.NewGuid().ToString("N");
		GetPlayerNotifications(notification.PlayerId).Add(notification);
		// The whole list is saved after every add.
		SaveGameDataStorage.Instance.SaveNotifications(notification.PlayerId, GetPlayerNotifications(notification.PlayerId));
	}

	/// <summary>
	/// Takes the player's notification of that id out of its store; null when it has none.
	/// </summary>
	public static PlayerNotificationData RemoveNotification(string playerId, string notificationId)
	{
		List<PlayerNotificationData> notifications = GetPlayerNotifications(playerId);
		// With no match, Find gives null, Remove(null) returns false, nothing is saved, and null
		// is returned.
		PlayerNotificationData notification = notifications.Find(n => n.Id == notificationId);
		if (notifications.Remove(notification))
			SaveGameDataStorage.Instance.SaveNotifications(playerId, notifications);
		return notification;
	}

	/// <summary>
	/// What a player is told at login: its own notifications, then the invitations of guilds, each until it
	/// expires, by the guild's id.
	/// </summary>
	public static PlayerNotificationData[] GetNotifications(string playerId)
	{
		// A copy, so the guild invitations added below never enter the stored list.
		List<PlayerNotificationData> notifications = new List<PlayerNotificationData>(GetPlayerNotifications(playerId));
		// Every guild's pending invites are scanned on each call.
		foreach (GuildData guild in guilds.Values)
			foreach (PendingInviteGuildRequestData invite in guild.PendingInviteGuildRequests)
				if (invite.playerId == playerId && invite.expirationTime > Time.realtimeSinceStartup.ConvertToUnixSecondsUTC())
					notifications.Add(new PlayerNotificationData { Id = guild.Id, PlayerId = playerId, NotificationType = PlayerNotificationType.GUILD_INVITATION, Title = guild.Name, ExpirationTime = invite.expirationTime,
						Guild = new PlayerNotificationGuildData { id = guild.Id, name = guild.Name, averageHonorPoints = guild.AverageHonorPoints } });
		return notifications.ToArray();
	}

	/// <summary>
	/// A battle is kept under the id of the player who fought it in defence, beside that player's save.
	/// </summary>
	public static void AddBattleData(MultiplayerBattleData battleData)
	{
		battles[battleData.OpponentUserId] = battleData;
		SaveGameDataStorage.Instance.SaveBattle(battleData);
	}

	/// <summary>
	/// Same as AddBattleData: replaces the entry under OpponentUserId and saves it.
	/// </summary>
	public static void UpdateBattleData(MultiplayerBattleData battleData)
	{
		battles[battleData.OpponentUserId] = battleData;
		SaveGameDataStorage.Instance.SaveBattle(battleData);
	}

	public static void SetBattleData(List<MultiplayerBattleData> battleDatas)
	{
		// Clears only the in-memory map; saves of battles missing from the new list are not
		// deleted.
		battles.Clear();
		foreach (MultiplayerBattleData battleData in battleDatas)
			AddBattleData(battleData);
	}

	public static MultiplayerBattleData GetBattleData(string opponentId)
	{
		MultiplayerBattleData battleData;
		// Null when nothing is stored under that opponent id.
		battles.TryGetValue(opponentId, out battleData);
		return battleData;
	}

	public static bool HasBattleData(string opponentId)
	{
		return battles.ContainsKey(opponentId);
	}

	/// <summary>
	/// The quest that runs now, by the backend's clock.
	/// </summary>
	public static QuestData GetRunningQuest()
	{
		// Start is inclusive and end exclusive: a quest from 100 to 200 runs at 100 and at 199.5
		// but not at 200. With overlapping quests, the first in array order wins, and Quests must
		// have been set by Load.
		return System.Array.Find(Quests, quest => quest.StartTime <= Time.realtimeSinceStartup && Time.realtimeSinceStartup < quest.EndTime);
	}

	/// <summary>
	/// Removes the battle from the map and deletes its save.
	/// </summary>
	public static void RemoveBattleData(string opponentId)
	{
		battles.Remove(opponentId);
		SaveGameDataStorage.Instance.DeleteBattle(opponentId);
	}

	public static string GetRndHeroId()
	{
		// Picks a random key of MasterListHeroes, so Load must have run first.
		return MasterListHeroes.GetKeys().GetRandom();
	}

	public static class DummyHeroesGenerator
	{
		/// <summary>
		/// A squad of count random heroes sharing totalSquadXp evenly.
		/// </summary>
		public static SquadData CreateRandomHeroes(int count, int totalSquadXp)
		{
			SquadData squadData = new SquadData();
			for (int i = 0; i < count; i++)
			{
				// Each hero gets i as its id, a random avatar, Quality1 and level 1.
				squadData.SetHeroData(i, GetRndHeroId(), HeroQuality.Quality1, 1, "", "", "");
				// Integer division drops the remainder: 3 heroes sharing 100 xp get 33 each, 99 in
				// all. A count of 0 skips the loop, so nothing is divided by zero.
				squadData.Heroes[i].SetXp(totalSquadXp / count);
			}
			return squadData;
		}
	}
}
