using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using DeterministicSimulation;
using UnityEngine;
using Random = UnityEngine.Random;

public class CmdCheat : GameServerCommand
{
	private string commandId;

	public CmdCheat() : base("CmdCheat")
	{}

	/// <summary>
	/// Receives the cheat id, three string parameters, the server time and the player, squad and
	/// buildings state.
	/// </summary>
	public static void HandleCheat(string id, string param1, string param2, string param3, int serverTime, PlayerData playerData, SquadData squadData, BuildingsData buildingsData)
	{}
}

/// <summary>
/// T must be a MasterList of entries E with a parameterless constructor. Subclasses turn each raw
/// entry object into an E through CreateEntry.
/// </summary>
public abstract class CmdReadMasterList<T, E> : GameServerCommand where T : MasterList<T, E>, new() where E : MasterListEntry
{
	private string cacheData;
	private int cacheVersion;
	protected T masterList;

	protected CmdReadMasterList(string name) : base(name)
	{}

	protected abstract E CreateEntry(object entryObj);

	private static void SaveToCache(string masterListId, string data, int version)
	{}

	public GameServerCommandResponse CreateResponse(T list)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters.Add(ResponseParam.Entries, list.GetEntries());
		return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, parameters);
	}

	protected override void ValidateResponse(GameServerCommandResponse response)
	{
		masterList = new T();
		foreach (object entryObj in (IEnumerable)response.Parameters[ResponseParam.Entries])
			masterList.AddEntry(CreateEntry(entryObj));
		MasterList<T, E>.Instance = masterList;
		userData = masterList;
	}
}

/// <summary>
/// Reads a master list whose entries arrive as entry objects, as the dummy server sends them.
/// </summary>
public class CmdReadMasterListEntries<T, E> : CmdReadMasterList<T, E> where T : MasterList<T, E>, new() where E : MasterListEntry
{
	public CmdReadMasterListEntries() : base("CmdRead" + typeof(T).Name)
	{}

	protected override E CreateEntry(object entryObj)
	{
		return (E)entryObj;
	}
}

public class ParametersUtil
{
}

public class UpdateMultiPlayerBattleDataResultResponse
{
	public PrizeData[] prizes;
	public PrizeData[] claimedPrizes;
	public MultiPlayerPrizeEntry[] claimedMultiPlayerPizeEntries;
}

public class JoinGuildResponse
{
	public GuildJoinStatus joinStatus;
	public GuildData guild;
}

public class RequestJoinGuildResponse
{
	public GuildJoinStatus joinStatus;
	public PendingJoinGuildRequestData pendingRequest;
}

public class TransmutationOffer
{
	public TransmutationOfferType offerType;
	public string offerId;
	public int offerAmount;

	public TransmutationOffer()
	{}

	public TransmutationOffer(TransmutationOfferType offerType, string offerId, int offerAmount)
	{}
}

public class VaultPrizeResult
{
	public PrizeData prizeData;
	public string vaultPrizeId;
}

public class CmdLogin : GameServerCommand
{
	public string Login;

	public CmdLogin(string login) : base("CmdLogin")
	{
		Login = login;
	}

	protected override void ValidateResponse(GameServerCommandResponse response)
	{
		LoginData loginData = new LoginData();
		loginData.status = LoginStatus.Ok;
		loginData.serverVersion = GameConstants.ServerGameVersion;
		loginData.playerData = (PlayerData)response.Parameters[ResponseParam.PlayerData];
		userData = loginData;
	}
}

public class CmdSwitchLogin : GameServerCommand
{
	public string PlayerId;
	public string Token;

	public CmdSwitchLogin(string playerId, string token) : base("CmdSwitchLogin")
	{
		PlayerId = playerId;
		Token = token;
	}

	protected override void ValidateResponse(GameServerCommandResponse response)
	{
		userData = LoginStatus.Ok;
	}
}

public class CmdPlayerNotIdle : GameServerCommand
{
	public CmdPlayerNotIdle() : base("CmdPlayerNotIdle")
	{}
}

public class CmdSetAppVersion : GameServerCommand
{
	public CmdSetAppVersion() : base("CmdSetAppVersion")
	{}
}

public class CmdSquadModify : GameServerCommand
{
	public CmdSquadModify() : base("CmdSquadModify")
	{}
}

public class CmdReadSquadData : GameServerCommand
{
	public string PlayerId;

	public CmdReadSquadData() : base("CmdReadSquadData")
	{}

	public GameServerCommandResponse CreateResponse(PlayerData player)
	{
		userData = (player != null) ? player.Squad : null;
		return new GameServerCommandResponse(Id, (player != null) ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, null);
	}
}

public class CmdSquadPowerUpsModify : GameServerCommand
{
	public CmdSquadPowerUpsModify() : base("CmdSquadPowerUpsModify")
	{}
}

public class CmdBattleSimulate : GameServerCommand
{
	public string UserId;
	public DummyBattleResult BattleResult;

	public CmdBattleSimulate() : base("CmdBattleSimulate")
	{}

	public GameServerCommandResponse ExecuteBattle(Dictionary<string, object> parameters, DummyBattleResult battleResult)
	{
		BattleResult = battleResult;
		return null;
	}
}

public class CmdBattleCreate : GameServerCommand
{
	public string PlayerId;
	public SinglePlayerEntry SinglePlayerEntry;
	public int BattleTime;

	public CmdBattleCreate() : base("CmdBattleCreate")
	{}

	/// <summary>
	/// A campaign battle takes a point of single-player energy; its enemies are its first wave's.
	/// </summary>
	public GameServerCommandResponse ExecuteBattle()
	{
		int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
		PlayerData player = DataCache.GetPlayerData(PlayerId);
		player.UpdateSinglePlayerEnergy(serverTime);
		if (player.SpEnergy <= 0)
		{
			GameServerCommandResponse refused = new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Error, null);
			refused.SetError("No energy left");
			return refused;
		}
		player.SetSinglePlayerEnergy(player.SpEnergy - 1, serverTime);
		player.Squad.RemoveExpiredBoosts(serverTime);
		DataCache.SetPlayerData(player);

		SinglePlayerBattleData battle = new SinglePlayerBattleData();
		battle.seed = Random.Range(0, int.MaxValue);
		battle.battleTime = BattleTime;
		battle.playerSquadData = player.Squad;
		battle.singlePlayerId = SinglePlayerEntry.Id;
		battle.wonPlayCount = player.SinglePlayerProgress.GetWonCount(SinglePlayerEntry.Id);
		battle.enemySquadData = new SquadData();
		int slot = 0;
		foreach (KeyValuePair<string, string> enemy in SinglePlayerEntry.Waves[0].Enemies)
		{
			battle.enemySquadData.SetHeroData(slot++, enemy.Key, HeroQuality.Quality1, int.Parse(enemy.Value), "", "", "");
		}
		userData = battle;
		return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
	}
}

public class CmdCampaignCollect : GameServerCommand
{
	public string PlayerId;
	public SinglePlayerBattleData BattleData;
	public BattleUserEventData[] UserEvents;

	public CmdCampaignCollect() : base("CmdCampaignCollect")
	{}

	/// <summary>
	/// The battle's result goes to the player; the gold it won comes back as a prize.
	/// </summary>
	public GameServerCommandResponse CreateResponse(string cookie)
	{
		PlayerData player = DataCache.GetPlayerData(PlayerId);
		List<int> enemiesAlive = BattleData.result.enemyHeroesAliveIds;
		List<HeroData> killed = BattleData.EnemySquadData.Heroes.FindAll(enemy => enemiesAlive != null && !enemiesAlive.Contains(enemy.Id));
		int gold = player.Gold;
		player.UpdateFromSinglePlayerBattleResult(BattleData, killed);
		DataCache.SetPlayerData(player);

		SinglePlayerUpdateResultData result = new SinglePlayerUpdateResultData();
		PrizeData goldPrize = new PrizeData();
		goldPrize.PrizeType = PrizeType.Gold;
		goldPrize.Amount = player.Gold - gold;
		result.prizes = new PrizeData[] { goldPrize };
		userData = result;
		return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
	}
}

public class CmdRechargeEnergy : GameServerCommand
{
	public string PlayerId;

	public CmdRechargeEnergy() : base("CmdRechargeEnergy")
	{}
}

public class CmdStartTutorial : GameServerCommand
{
	public string PlayerId;
	public string TutorialId;

	public CmdStartTutorial() : base("CmdStartTutorial")
	{}
}

public class CmdNextTutorialStep : GameServerCommand
{
	public string PlayerId;

	public CmdNextTutorialStep() : base("CmdNextTutorialStep")
	{}
}

public class CmdMatchFind : GameServerCommand
{
	public CmdMatchFind() : base("CmdMatchFind")
	{}

	public GameServerCommandResponse Execute(List<PlayerData> opponents)
	{
		return null;
	}
}

public class CmdMultiplierBattleStartCollect : GameServerCommand
{
	public CmdMultiplierBattleStartCollect() : base("CmdMultiplierBattleStartCollect")
	{}
}

public class CmdMultiplayerBattleResult : GameServerCommand
{
	public MultiplayerBattleData BattleData;
	public BattleUserEventData[] UserEvents;

	public CmdMultiplayerBattleResult() : base("CmdMultiplayerBattleResult")
	{}

	/// <summary>
	/// Takes the battle's result; it wins no prizes yet.
	/// </summary>
	public GameServerCommandResponse ExecuteBattle()
	{
		userData = new UpdateMultiPlayerBattleDataResultResponse();
		return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
	}
}

public class CmdMultiplayerBattleUpdate : GameServerCommand
{
	public CmdMultiplayerBattleUpdate() : base("CmdMultiplayerBattleUpdate")
	{}

	public GameServerCommandResponse ExecuteBattle()
	{
		return null;
	}
}

public class CmdMultiplayerBattleGetByOpponent : GameServerCommand
{
	public string OpponentId;
	public MultiplayerBattleData BattleData;

	public CmdMultiplayerBattleGetByOpponent() : base("CmdMultiplayerBattleGetByOpponent")
	{}
}

public class CmdCampaignCheatProgress : GameServerCommand
{
	public CmdCampaignCheatProgress() : base("CmdCampaignCheatProgress")
	{}

	public GameServerCommandResponse CreateResponse(string cookie)
	{
		return null;
	}
}

public class CmdCampaignCheatProgressComplete : GameServerCommand
{
	public CmdCampaignCheatProgressComplete() : base("CmdCampaignCheatProgressComplete")
	{}

	public GameServerCommandResponse CreateResponse(string cookie)
	{
		return null;
	}
}

public class CmdCampaignCheckpoint : GameServerCommand
{
	public CmdCampaignCheckpoint() : base("CmdCampaignCheckpoint")
	{}
}

public class CmdCampaignFreezeHero : GameServerCommand
{
	public CmdCampaignFreezeHero() : base("CmdCampaignFreezeHero")
	{}
}

public class CmdCampaignUnfreezeHero : GameServerCommand
{
	public CmdCampaignUnfreezeHero() : base("CmdCampaignUnfreezeHero")
	{}
}

public class CmdConsumeDataWithPrizes : GameServerCommand
{
	public CmdConsumeDataWithPrizes() : base("CmdConsumeDataWithPrizes")
	{}

	public GameServerCommandResponse CreateResponse(string cookie)
	{
		return null;
	}
}

public class CmdConsumeGold : GameServerCommand
{
	public int Amount;

	public CmdConsumeGold() : base("CmdConsumeGold")
	{}
}

public class CmdConsumeGems : GameServerCommand
{
	public int Amount;

	public CmdConsumeGems() : base("CmdConsumeGems")
	{}
}

public class CmdConsumeSpEnergy : GameServerCommand
{
	public string UserId;

	public CmdConsumeSpEnergy() : base("CmdConsumeSpEnergy")
	{}
}

public class CmdConsumeMpEnergy : GameServerCommand
{
	public CmdConsumeMpEnergy() : base("CmdConsumeMpEnergy")
	{}
}

public class CmdConsumeProgressive : GameServerCommand
{
	public CmdConsumeProgressive() : base("CmdConsumeProgressive")
	{}
}

public class CmdAddToKey : GameServerCommand
{
	public string Key;

	public CmdAddToKey() : base("CmdAddToKey")
	{}
}

public class CmdBuildingUpgradeStart : GameServerCommand
{
	public BuildingsData BuildingsData;
	public new string Id;
	public HeroData Hero;
	public int Slot;

	public CmdBuildingUpgradeStart() : base("CmdBuildingUpgradeStart")
	{}
}

public class CmdBuildingUpgradeCancel : GameServerCommand
{
	public BuildingsData BuildingsData;
	public new string Id;

	public CmdBuildingUpgradeCancel() : base("CmdBuildingUpgradeCancel")
	{}
}

public class CmdBuildingUpgradeCheat : GameServerCommand
{
	public BuildingsData BuildingsData;
	public new string Id;

	public CmdBuildingUpgradeCheat() : base("CmdBuildingUpgradeCheat")
	{}
}

public class CmdBuildingUpgradeComplete : GameServerCommand
{
	public BuildingsData BuildingsData;
	public new string Id;
	public bool Speedup;

	public CmdBuildingUpgradeComplete() : base("CmdBuildingUpgradeComplete")
	{}
}

public class CmdHeroTrainingComplete : GameServerCommand
{
	public BuildingsData BuildingsData;
	public bool Refresh;
	public int Slot;

	public CmdHeroTrainingComplete() : base("CmdHeroTrainingComplete")
	{}
}

public class CmdDonationStart : GameServerCommand
{
	public BuildingsData BuildingsData;
	public new string Id;

	public CmdDonationStart() : base("CmdDonationStart")
	{}
}

public class CmdMinesCollect : GameServerCommand
{
	public BuildingsData BuildingsData;
	public string PlayerId;

	public CmdMinesCollect() : base("CmdMinesCollect")
	{}
}

public class CmdFindOpponent : GameServerCommand
{
	public string CurrentPlayerId;

	public CmdFindOpponent() : base("CmdFindOpponent")
	{}
}

public class CmdCampaignRefreshProgress : GameServerCommand
{
	public CmdCampaignRefreshProgress() : base("CmdCampaignRefreshProgress")
	{}

	public GameServerCommandResponse CreateResponse()
	{
		return null;
	}
}

public class CmdCampaignBuyFrozenHeroSlot : GameServerCommand
{
	public string UserId;

	public CmdCampaignBuyFrozenHeroSlot() : base("CmdCampaignBuyFrozenHeroSlot")
	{}

	public GameServerCommandResponse CreateResponse(int frozenSlotCost)
	{
		return null;
	}
}

public class CmdAltarRecruit : GameServerCommand
{
	public string UserId;
	public AltarEntry AltarEntry;

	public CmdAltarRecruit() : base("CmdAltarRecruit")
	{}
}

public class CmdAchievementClaim : GameServerCommand
{
	public CmdAchievementClaim() : base("CmdAchievementClaim")
	{}

	public GameServerCommandResponse CreateResponse(string cookie)
	{
		return null;
	}
}

public class CmdMasterFeedData : GameServerCommand
{
	public CmdMasterFeedData() : base("CmdMasterFeedData")
	{}
}

public class CmdTransmutationTrade : GameServerCommand
{
	public CmdTransmutationTrade() : base("CmdTransmutationTrade")
	{}

	public GameServerCommandResponse CreateResponse(string cookie)
	{
		return null;
	}
}

public class CmdChatRefreshChannel : GameServerCommand
{
	public CmdChatRefreshChannel() : base("CmdChatRefreshChannel")
	{}

	public GameServerCommandResponse CreateResponse()
	{
		return null;
	}
}

public class CmdChatSendMessage : GameServerCommand
{
	public CmdChatSendMessage() : base("CmdChatSendMessage")
	{}

	public GameServerCommandResponse CreateResponse()
	{
		return null;
	}
}

public class CmdReleaseHero : GameServerCommand
{
	public CmdReleaseHero() : base("CmdReleaseHero")
	{}
}

public class CmdShopOpenChest : GameServerCommand
{
	public CmdShopOpenChest() : base("CmdShopOpenChest")
	{}

	public GameServerCommandResponse CreateResponse(MasterListShopChestRates chestRates, string cookie)
	{
		return null;
	}
}

public class CmdVaultCollect : GameServerCommand
{
	public string UserId;
	public string VaultId;

	public CmdVaultCollect() : base("CmdVaultCollect")
	{}

	public GameServerCommandResponse CreateResponse(MasterListVaults vaults, string cookie)
	{
		return null;
	}
}
