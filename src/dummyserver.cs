using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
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
/// Reads a master list whose entries arrive as entry objects, as the dummy server sends them, or as
/// the backend's JSON.
/// </summary>
public class CmdReadMasterListEntries<T, E> : CmdReadMasterList<T, E> where T : MasterList<T, E>, new() where E : MasterListEntry
{
	public CmdReadMasterListEntries() : base("CmdRead" + typeof(T).Name)
	{}

	protected override E CreateEntry(object entryObj)
	{
		return (E)ParametersUtil.FromJson(entryObj, typeof(E));
	}
}

/// <summary>
/// Parameters as the backend's JSON: an object is a Hashtable of its fields with an "$id" (met again,
/// {"$ref": that id}), a collection an ArrayList, and a value of another type than its field's also
/// names its "$type". Each parameter is a JSON value of its own.
/// </summary>
public class ParametersUtil
{
	private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static string Serialize(object value)
	{
		return JsonSerializer.Serialize(ToJson(value));
	}

	public static object Parse(string text)
	{
		return Parse(JsonDocument.Parse(text).RootElement);
	}

	/// <summary>
	/// A command goes as its name, id and public fields.
	/// </summary>
	public static object ToJson(object value)
	{
		return ToJson(value, value == null ? null : value.GetType(), new Dictionary<object, string>(ReferenceEqualityComparer.Instance));
	}

	/// <summary>
	/// A value that already is of the type, as the dummy server's are, comes back as it is.
	/// </summary>
	public static object FromJson(object json, Type type)
	{
		return FromJson(json, type, null, new Dictionary<string, object>());
	}

	/// <summary>
	/// Fills target, and the objects it holds, in place.
	/// </summary>
	public static void SetFromJson(object target, Hashtable json)
	{
		FromJson(json, target.GetType(), target, new Dictionary<string, object>());
	}

	private static object Parse(JsonElement element)
	{
		switch (element.ValueKind)
		{
			case JsonValueKind.Object:
				Hashtable ht = new Hashtable();
				foreach (JsonProperty property in element.EnumerateObject())
					ht[property.Name] = Parse(property.Value);
				return ht;
			case JsonValueKind.Array:
				ArrayList list = new ArrayList();
				foreach (JsonElement item in element.EnumerateArray())
					list.Add(Parse(item));
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long number;
				return element.TryGetInt64(out number) ? (object)number : element.GetDouble();
			case JsonValueKind.Null:
				return null;
			default:
				return element.GetBoolean();
		}
	}

	private static Type[] ItemTypes(Type type, string generic)
	{
		Type found = type.GetInterface(generic);
		return found == null ? new Type[] { typeof(object), typeof(object) } : found.GetGenericArguments();
	}

	private static object ToJson(object value, Type type, Dictionary<object, string> ids)
	{
		if (value == null || value is Delegate)
			return null;
		if (value is string || value.GetType().IsPrimitive || value is Hashtable || value is ArrayList)
			return value;
		GameServerCommand command = value as GameServerCommand;
		if (command != null)
		{
			Hashtable parameters = new Hashtable();
			foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				parameters[field.Name] = ToJson(field.GetValue(value), field.FieldType, new Dictionary<object, string>(ReferenceEqualityComparer.Instance));
			return new Hashtable { { "name", command.Name }, { "id", command.Id }, { "commandParameters", parameters } };
		}
		if (value.GetType() != type)
			return new Hashtable { { "$type", value.GetType().AssemblyQualifiedName }, { "$value", ToJson(value, value.GetType(), ids) } };
		if (value is Enum)
			return Convert.ToInt64(value);
		if (value is IDictionary)
		{
			Type[] types = ItemTypes(type, "IDictionary`2");
			Hashtable ht = new Hashtable();
			foreach (DictionaryEntry entry in (IDictionary)value)
				ht[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = ToJson(entry.Value, types[1], ids);
			return ht;
		}
		if (value is IEnumerable)
		{
			ArrayList list = new ArrayList();
			foreach (object item in (IEnumerable)value)
				list.Add(ToJson(item, ItemTypes(type, "IEnumerable`1")[0], ids));
			return list;
		}
		string id;
		if (ids.TryGetValue(value, out id))
			return new Hashtable { { "$ref", id } };
		id = ids.Count.ToString();
		ids[value] = id;
		Hashtable json = new Hashtable { { "$id", id } };
		foreach (FieldInfo field in type.GetFields(FIELDS))
			json[field.Name] = ToJson(field.GetValue(value), field.FieldType, ids);
		return json;
	}

	private static object FromJson(object json, Type type, object target, Dictionary<string, object> ids)
	{
		Hashtable ht = json as Hashtable;
		if (ht != null && ht.ContainsKey("$type"))
			return FromJson(ht["$value"], Type.GetType((string)ht["$type"]), null, ids);
		if (json == null || type == typeof(object) || (ht == null && type.IsInstanceOfType(json)))
			return json;
		if (ht != null && ht.ContainsKey("$ref"))
			return ids[(string)ht["$ref"]];
		if (type.IsEnum)
			return json is string ? Enum.Parse(type, (string)json) : Enum.ToObject(type, json);
		ArrayList items = json as ArrayList;
		if (items != null)
		{
			Type itemType = ItemTypes(type, "IEnumerable`1")[0];
			IList list = type.IsArray ? Array.CreateInstance(itemType, items.Count) : (IList)Activator.CreateInstance(type);
			for (int i = 0; i < items.Count; i++)
			{
				object item = FromJson(items[i], itemType, null, ids);
				if (type.IsArray)
					list[i] = item;
				else
					list.Add(item);
			}
			return list;
		}
		if (ht == null)
			return Convert.ChangeType(json, type, CultureInfo.InvariantCulture);
		if (typeof(IDictionary).IsAssignableFrom(type))
		{
			Type[] types = ItemTypes(type, "IDictionary`2");
			IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
			foreach (DictionaryEntry entry in ht)
				dictionary[FromJson(entry.Key, types[0], null, ids)] = FromJson(entry.Value, types[1], null, ids);
			return dictionary;
		}
		target = target ?? RuntimeHelpers.GetUninitializedObject(type);
		ids[(string)ht["$id"]] = target;
		foreach (FieldInfo field in target.GetType().GetFields(FIELDS))
		{
			if (ht.ContainsKey(field.Name))
				field.SetValue(target, FromJson(ht[field.Name], field.FieldType, field.GetValue(target), ids));
		}
		return target;
	}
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
		loginData.playerData = (PlayerData)ParametersUtil.FromJson(response.Parameters[ResponseParam.PlayerData], typeof(PlayerData));
		object sessionCookie;
		response.Parameters.TryGetValue(ResponseParam.SessionCookie, out sessionCookie);
		loginData.sessionCookie = (string)sessionCookie;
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
	public CmdBattleCreate() : base("CmdBattleCreate")
	{}

	public GameServerCommandResponse ExecuteBattle()
	{
		return null;
	}
}

public class CmdCampaignCollect : GameServerCommand
{
	public CmdCampaignCollect() : base("CmdCampaignCollect")
	{}

	public GameServerCommandResponse CreateResponse(string cookie)
	{
		return null;
	}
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
