using System;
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
