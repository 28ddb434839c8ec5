/*
 * Commands the client sends, the JSON codec they travel in, and the objects handed to callbacks.
 * Each command passes its name to the base and holds its parameters in public fields. Offline, a
 * command's CreateResponse or ExecuteBattle builds the reply from DataCache and sets userData;
 * over HTTP, ValidateResponse turns the reply into userData. ParametersUtil converts objects to
 * and from Hashtable and ArrayList trees by reflection, keeping shared references with $id and
 * $ref and naming runtime types with $type.
 */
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

	public static void HandleCheat(string id, string param1, string param2, string param3, int serverTime, PlayerData playerData, SquadData squadData, BuildingsData buildingsData)
	{}
}

/// <summary>
/// Reads one master list. On an Ok reply, ValidateResponse builds a fresh list from the entries,
/// installs it as the list's shared Instance and hands it to the callback as userData.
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
		// A new list every time, so a reread replaces the old Instance instead of adding to it.
		masterList = new T();
		// An Ok reply must contain Entries; each entry goes through CreateEntry.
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
	/// <summary>
	/// The command's name follows the list type: BuildingMasterList gives
	/// CmdReadBuildingMasterList.
	/// </summary>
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
	/// <summary>
	/// Public and private instance fields alike are written and read, so private state travels too.
	/// </summary>
	private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static string Serialize(object value)
	{
		// Serializes the Hashtable and ArrayList tree that ToJson builds; System.Text.Json writes
		// a Hashtable as an object and an ArrayList as an array.
		return JsonSerializer.Serialize(ToJson(value));
	}

	public static object Parse(string text)
	{
		// Numbers come back as long when integral, otherwise as double; FromJson converts them to
		// the field types afterwards.
		return Parse(JsonDocument.Parse(text).RootElement);
	}

	/// <summary>
	/// A command goes as its name, id and public fields.
	/// </summary>
	public static object ToJson(object value)
	{
		// A fresh id table per call, compared by reference, so ids count from 0 within one value
		// and objects with equal contents stay distinct.
		return ToJson(value, value == null ? null : value.GetType(), new Dictionary<object, string>(ReferenceEqualityComparer.Instance));
	}

	/// <summary>
	/// A value that already is of the type, as the dummy server's are, comes back as it is.
	/// </summary>
	public static object FromJson(object json, Type type)
	{
		// Each call starts with no known ids, so a $ref can only point to an object read earlier
		// in the same tree.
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
				// 42 gives long 42 and 4.5 gives double 4.5; 1e30 does not fit a long and becomes
				// a double.
				return element.TryGetInt64(out number) ? (object)number : element.GetDouble();
			case JsonValueKind.Null:
				return null;
			default:
				// After parsing, only the True and False kinds reach this case.
				return element.GetBoolean();
		}
	}

	private static Type[] ItemTypes(Type type, string generic)
	{
		// Finds the implemented generic interface by name, such as IDictionary`2, and returns its
		// type arguments; a type without it gives object for each.
		Type found = type.GetInterface(generic);
		return found == null ? new Type[] { typeof(object), typeof(object) } : found.GetGenericArguments();
	}

	private static object ToJson(object value, Type type, Dictionary<object, string> ids)
	{
		// Delegates are written as null.
		if (value == null || value is Delegate)
			return null;
		// Strings, primitives and already-built Hashtables and ArrayLists pass through unchanged.
		// Enums are not primitive and are handled further down.
		if (value is string || value.GetType().IsPrimitive || value is Hashtable || value is ArrayList)
			return value;
		GameServerCommand command = value as GameServerCommand;
		if (command != null)
		{
			Hashtable parameters = new Hashtable();
			// A command sends only its public fields, each with a fresh id table, so a reference
			// shared between two fields is written twice. Its private callbacks are not sent.
			foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				parameters[field.Name] = ToJson(field.GetValue(value), field.FieldType, new Dictionary<object, string>(ReferenceEqualityComparer.Instance));
			// A command with id 3 becomes {name, id: 3, commandParameters: {one entry per public
			// field}}.
			return new Hashtable { { "name", command.Name }, { "id", command.Id }, { "commandParameters", parameters } };
		}
		// When the runtime type differs from the declared one, such as a GuildBattleData in a
		// BattleData field or any object in an object slot, the value is wrapped with its
		// assembly-qualified type name. The recursion then uses the runtime type, so the value is
		// not wrapped twice.
		if (value.GetType() != type)
			return new Hashtable { { "$type", value.GetType().AssemblyQualifiedName }, { "$value", ToJson(value, value.GetType(), ids) } };
		// Enums go as their number; FromJson reads them back with Enum.ToObject.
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
		// Any other enumerable, arrays and lists alike, becomes an ArrayList; the item type comes
		// from IEnumerable<T>.
		if (value is IEnumerable)
		{
			ArrayList list = new ArrayList();
			foreach (object item in (IEnumerable)value)
				list.Add(ToJson(item, ItemTypes(type, "IEnumerable`1")[0], ids));
			return list;
		}
		string id;
		// An object seen before in this tree is written as a reference to its id. Because the id
		// is registered before the fields are written, cycles end here too.
		if (ids.TryGetValue(value, out id))
			return new Hashtable { { "$ref", id } };
		// Ids are the count of objects seen so far: the root gets 0 and the next new object 1.
		id = ids.Count.ToString();
		ids[value] = id;
		// The declared type's fields are written; after the $type check above it equals the
		// runtime type.
		Hashtable json = new Hashtable { { "$id", id } };
		foreach (FieldInfo field in type.GetFields(FIELDS))
			json[field.Name] = ToJson(field.GetValue(value), field.FieldType, ids);
		return json;
	}

	private static object FromJson(object json, Type type, object target, Dictionary<string, object> ids)
	{
		Hashtable ht = json as Hashtable;
		// $type comes first: the inner value is read as the named type, whatever type the slot
		// declares.
		if (ht != null && ht.ContainsKey("$type"))
			return FromJson(ht["$value"], Type.GetType((string)ht["$type"]), null, ids);
		// Null, values that already fit the type, and anything in an object slot are returned as
		// they are. An object slot thus keeps a parsed long or Hashtable unless $type wrapped it.
		// Hashtables are excluded from the fit test so they are still decoded.
		if (json == null || type == typeof(object) || (ht == null && type.IsInstanceOfType(json)))
			return json;
		// A $ref returns the object registered under that id, so the referenced object must appear
		// earlier in the tree.
		if (ht != null && ht.ContainsKey("$ref"))
			return ids[(string)ht["$ref"]];
		// Enums accept either a name string or a number.
		if (type.IsEnum)
			return json is string ? Enum.Parse(type, (string)json) : Enum.ToObject(type, json);
		ArrayList items = json as ArrayList;
		if (items != null)
		{
			Type itemType = ItemTypes(type, "IEnumerable`1")[0];
			// Arrays are created at the right length and filled by index, because IList.Add fails
			// on an array; other lists are made by their parameterless constructor and filled with
			// Add.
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
		// Scalars are converted to the target type: long 3 into an int field, or the key "5" into
		// an int.
		if (ht == null)
			return Convert.ChangeType(json, type, CultureInfo.InvariantCulture);
		if (typeof(IDictionary).IsAssignableFrom(type))
		{
			Type[] types = ItemTypes(type, "IDictionary`2");
			// JSON keys are strings and are converted to the dictionary's key type.
			IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
			foreach (DictionaryEntry entry in ht)
				dictionary[FromJson(entry.Key, types[0], null, ids)] = FromJson(entry.Value, types[1], null, ids);
			return dictionary;
		}
		// A new object skips constructors and field initializers, so fields absent from the JSON
		// keep zero defaults; an existing target keeps its current values.
		target = target ?? RuntimeHelpers.GetUninitializedObject(type);
		// Registered before its fields are read, so a $ref back to it from inside resolves. Every
		// object read here needs an $id, which ToJson writes for each object.
		ids[(string)ht["$id"]] = target;
		// The object's own type picks the fields, and only fields present in the JSON are set.
		foreach (FieldInfo field in target.GetType().GetFields(FIELDS))
		{
			if (ht.ContainsKey(field.Name))
				field.SetValue(target, FromJson(ht[field.Name], field.FieldType, field.GetValue(target), ids));
		}
		return target;
	}
}

/// <summary>
/// What CmdMultiplayerBattleResult hands its callback: the prizes and the prize rows this battle
/// claimed.
/// </summary>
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

/// <summary>
/// One item given in a transmutation trade: its type, id and amount.
/// </summary>
public class TransmutationOffer
{
	public TransmutationOfferType offerType;
	public string offerId;
	public int offerAmount;

	public TransmutationOffer()
	{}

	public TransmutationOffer(TransmutationOfferType offerType, string offerId, int offerAmount)
	{
		this.offerType = offerType;
		this.offerId = offerId;
		this.offerAmount = offerAmount;
	}
}

/// <summary>
/// What CmdVaultCollect hands its callback: the prize given and the id of the vault prize row.
/// </summary>
public class VaultPrizeResult
{
	public PrizeData prizeData;
	public string vaultPrizeId;
}

/// <summary>
/// Logs in by id. The offline backend attaches the battle log to the command object itself before
/// it replies.
/// </summary>
public class CmdLogin : GameServerCommand
{
	public string Login;
	public MultiplayerBattleLogData BattleLog;

	public CmdLogin(string login) : base("CmdLogin")
	{
		Login = login;
	}

	protected override void ValidateResponse(GameServerCommandResponse response)
	{
		LoginData loginData = new LoginData();
		loginData.status = LoginStatus.Ok;
		loginData.serverVersion = GameConstants.ServerGameVersion;
		// The player must be in the reply; it is decoded from JSON, or taken as is when it already
		// is a PlayerData.
		loginData.playerData = (PlayerData)ParametersUtil.FromJson(response.Parameters[ResponseParam.PlayerData], typeof(PlayerData));
		object sessionCookie;
		// A missing cookie leaves the session cookie null.
		response.Parameters.TryGetValue(ResponseParam.SessionCookie, out sessionCookie);
		loginData.sessionCookie = (string)sessionCookie;
		object activeQuest;
		if (response.Parameters.TryGetValue(ResponseParam.ActiveQuest, out activeQuest))
			loginData.activeQuest = (QuestData)ParametersUtil.FromJson(activeQuest, typeof(QuestData));
		// The guild is read from the player, where the offline backend places it at login.
		loginData.guildData = loginData.playerData.GuildData;
		object activeNotifications;
		if (response.Parameters.TryGetValue(ResponseParam.ActiveNotifications, out activeNotifications))
			loginData.activeNotifications = (PlayerNotificationData[])ParametersUtil.FromJson(activeNotifications, typeof(PlayerNotificationData[]));
		// The battles reach the login data only when a log was set on this command object.
		if (BattleLog != null)
		{
			loginData.newBattles = BattleLog.battles;
			loginData.newBattlesRevengeOpponentIds = BattleLog.revengeOpponentIds;
		}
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
		// Any Ok reply counts as a successful switch.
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
		// userData is set before the reply, so the callback gets the squad; a missing player gives
		// a null squad and an error status.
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
		// The player's energy is brought up to the current time before it is checked.
		int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
		PlayerData player = DataCache.GetPlayerData(PlayerId);
		player.UpdateSinglePlayerEnergy(serverTime);
		// With no energy left the reply is an error and nothing is saved.
		if (player.SpEnergy <= 0)
		{
			GameServerCommandResponse refused = new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Error, null);
			refused.SetError("No energy left");
			return refused;
		}
		// One point is spent and expired boosts dropped, then the player is saved; its squad
		// object becomes the battle's player squad.
		player.SetSinglePlayerEnergy(player.SpEnergy - 1, serverTime);
		player.Squad.RemoveExpiredBoosts(serverTime);
		DataCache.SetPlayerData(player);

		SinglePlayerBattleData battle = new SinglePlayerBattleData();
		// Random.Range(0, int.MaxValue) excludes the top, giving 0 to int.MaxValue - 1.
		battle.seed = Random.Range(0, int.MaxValue);
		battle.battleTime = BattleTime;
		battle.playerSquadData = player.Squad;
		battle.singlePlayerId = SinglePlayerEntry.Id;
		battle.wonPlayCount = player.SinglePlayerProgress.GetWonCount(SinglePlayerEntry.Id);
		battle.enemySquadData = new SquadData();
		int slot = 0;
		// Enemies come from the first wave only, in slots 0, 1, 2 and on, in the wave's dictionary
		// order. Each key is an avatar id, and each value is parsed with int.Parse as the number
		// passed after the quality.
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
		// A null alive list means no enemy counts as killed.
		List<int> enemiesAlive = BattleData.result.enemyHeroesAliveIds;
		// Killed enemies are those of the enemy squad whose ids are not in the alive list.
		List<HeroData> killed = BattleData.EnemySquadData.Heroes.FindAll(enemy => enemiesAlive != null && !enemiesAlive.Contains(enemy.Id));
		// The gold prize is the gold after the update minus the gold before: 1200 before and 1350
		// after give a prize of 150.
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
	public string PlayerId;
	public MultiplayerBattleData BattleData;
	public BattleUserEventData[] UserEvents;

	public CmdMultiplayerBattleResult() : base("CmdMultiplayerBattleResult")
	{}

	/// <summary>
	/// The battle moves the player's honor by the match-making rules, and a win takes what it gives
	/// from the opponent and is kept for its defence log; the prizes the player's honor reaches come
	/// back.
	/// </summary>
	public GameServerCommandResponse ExecuteBattle()
	{
		PlayerData player = DataCache.GetPlayerData(PlayerId);
		bool won = BattleData.result.result == BattleResultDataType.PlayerWon;
		// A win adds GetWonHonorPoints to the player and a loss subtracts GetLostHonorPoints. The
		// enemy loses what the player won only on a win; after a loss it keeps its honor.
		BattleData.playerDeltaHonorPoints = won ? MatchMakingScore.GetWonHonorPoints(BattleData.playerHonorPoints, BattleData.enemyHonorPoints) : -MatchMakingScore.GetLostHonorPoints(BattleData.playerHonorPoints, BattleData.enemyHonorPoints);
		BattleData.enemyDeltaHonorPoints = won ? -BattleData.playerDeltaHonorPoints : 0;
		// Prizes still unclaimed before the update are noted. Those claimed after it are what this
		// battle claimed.
		List<MultiPlayerPrizeEntry> claimed = DataCache.MasterListMultiplayerPrizes.GetEntries().FindAll(prize => !player.MultiPlayerPrizesProgress.IsClaimed(prize.Id));
		player.UpdateFromMultiplayerBattleResult(BattleData);
		// Filtering the earlier list by the state after the update keeps exactly the prizes that
		// changed to claimed.
		claimed = claimed.FindAll(prize => player.MultiPlayerPrizesProgress.IsClaimed(prize.Id));
		DataCache.SetPlayerData(player);
		// Only a win against a known opponent id is stored in the battle cache. A cached opponent
		// also takes the loss and is saved.
		if (won && BattleData.OpponentUserId != null)
		{
			DataCache.AddBattleData(BattleData);
			PlayerData opponent = DataCache.GetPlayerData(BattleData.OpponentUserId);
			if (opponent != null)
			{
				opponent.UpdateFromMultiplayerBattleLoss(BattleData);
				DataCache.SetPlayerData(opponent);
			}
		}
		UpdateMultiPlayerBattleDataResultResponse response = new UpdateMultiPlayerBattleDataResultResponse();
		response.claimedMultiPlayerPizeEntries = claimed.ToArray();
		// Each claimed row becomes a prize with its server prize type, id and amount.
		response.claimedPrizes = claimed.ConvertAll(prize => new PrizeData { PrizeType = (PrizeType)prize.ServerPrize.PrizeType, PrizeId = prize.ServerPrize.PrizeId, Amount = prize.ServerPrize.PrizeAmount }).ToArray();
		userData = response;
		return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
	}
}

public class CmdMultiplayerBattleCreate : GameServerCommand
{
	public string PlayerId;
	public string MapId;
	public string OpponentId;
	public int BattleTime;

	public CmdMultiplayerBattleCreate() : base("CmdMultiplayerBattleCreate")
	{}

	/// <summary>
	/// Lets subclasses send this command under their own name.
	/// </summary>
	protected CmdMultiplayerBattleCreate(string name) : base(name)
	{}

	/// <summary>
	/// A multiplayer battle takes a point of multiplayer energy; the opponent brings its squad, and a
	/// bot (HonorPoints -1) is matched at the player's honor.
	/// </summary>
	public virtual GameServerCommandResponse ExecuteBattle(PlayerData opponent)
	{
		int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
		PlayerData player = DataCache.GetPlayerData(PlayerId);
		player.UpdateMultiplayerEnergy(serverTime);
		// No opponent, or no energy, gives an error reply with nothing spent.
		if (opponent == null || player.MpEnergy <= 0)
		{
			return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Error, null);
		}
		player.SetMultiplayerEnergy(player.MpEnergy - 1, serverTime);
		player.Squad.RemoveExpiredBoosts(serverTime);
		// The squad is stamped with the player's id before it is saved and copied into the battle.
		player.Squad.PlayerId = PlayerId;
		DataCache.SetPlayerData(player);

		MultiplayerBattleData battle = new MultiplayerBattleData();
		// Format N gives 32 hex digits without hyphens.
		battle.battleId = Guid.NewGuid().ToString("N");
		battle.seed = Random.Range(0, int.MaxValue);
		battle.battleTime = BattleTime;
		battle.mapId = MapId;
		battle.playerSquadData = (SquadData)player.Squad.Clone();
		battle.enemySquadData = (SquadData)opponent.Squad.Clone();
		battle.OpponentUserId = opponent.PlayerId;
		battle.enemyName = opponent.Name;
		battle.playerHonorPoints = player.HonorPoints;
		// A bot at -1 against a player with 1500 honor gets 1500.
		battle.enemyHonorPoints = (opponent.HonorPoints < 0) ? player.HonorPoints : opponent.HonorPoints;
		userData = battle;
		return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
	}
}

public class CmdReadMultiplayerBattle : GameServerCommand
{
	public string PlayerId;
	public string BattleId;

	public CmdReadMultiplayerBattle() : base("CmdReadMultiplayerBattle")
	{}

	/// <summary>
	/// A battle of the player's defence log, with its recorded events.
	/// </summary>
	public GameServerCommandResponse CreateResponse()
	{
		MultiplayerBattleData battle = DataCache.GetBattleData(PlayerId);
		// Only the player's one stored battle can match; any other battle id, or none stored,
		// gives null and an error.
		userData = (battle != null && battle.battleId == BattleId) ? battle : null;
		return new GameServerCommandResponse(Id, (userData != null) ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, null);
	}
}

public class CmdReadBattleLog : GameServerCommand
{
	public string PlayerId;

	public CmdReadBattleLog() : base("CmdReadBattleLog")
	{}

	/// <summary>
	/// A player's defence log: the last battle it lost, kept under its id until cleared.
	/// </summary>
	public static MultiplayerBattleLogData CreateLog(string playerId)
	{
		MultiplayerBattleLogData log = new MultiplayerBattleLogData();
		// At most one battle: the one stored under the player id, if there is one.
		if (DataCache.HasBattleData(playerId))
		{
			log.AddNewBattle(DataCache.GetBattleData(playerId));
		}
		return log;
	}

	public GameServerCommandResponse CreateResponse()
	{
		userData = CreateLog(PlayerId);
		return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
	}
}

public class CmdClearNewBattles : GameServerCommand
{
	public string PlayerId;

	public CmdClearNewBattles() : base("CmdClearNewBattles")
	{}
}

public class CmdQueryLeaderboard : GameServerCommand
{
	/// <summary>
	/// Seconds a leaderboard holds before it is queried again.
	/// </summary>
	public const int EXPIRATION_TIME = 300;

	public string LeaderboardId;

	public CmdQueryLeaderboard() : base("CmdQueryLeaderboard")
	{}

	/// <summary>
	/// The players the offline backend keeps, ranked by honor.
	/// </summary>
	public GameServerCommandResponse CreateResponse()
	{
		List<PlayerData> players = DataCache.GetPlayers();
		// Highest honor first. Each player's position is its index in the sorted list plus 1.
		players.Sort((a, b) => b.HonorPoints.CompareTo(a.HonorPoints));
		LeaderboardData leaderboard = new LeaderboardData();
		leaderboard.Id = LeaderboardId;
		// Expires EXPIRATION_TIME seconds after now, 300 seconds later.
		leaderboard.ExpirationTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC() + EXPIRATION_TIME;
		// A player without a name is listed under its id.
		leaderboard.Entries = players.ConvertAll(player => new LeaderboardEntryData { Position = players.IndexOf(player) + 1, Score = player.HonorPoints, PlayerId = player.PlayerId, PlayerName = player.Name ?? player.PlayerId });
		userData = leaderboard;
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
	public string PlayerId;
	public ShopEntry ShopEntry;
	public string Data;

	public CmdConsumeDataWithPrizes() : base("CmdConsumeDataWithPrizes")
	{}

	/// <summary>
	/// Buys ShopEntry with Data as its store token; without an entry, Data lists restored purchases as
	/// "token:product" pairs and each buys the entry its product sells. Answers the prizes given; a purchase
	/// that gives none is refused.
	/// </summary>
	public GameServerCommandResponse CreateResponse(string cookie)
	{
		PlayerData player = DataCache.GetPlayerData(PlayerId);
		List<PrizeResult> results = new List<PrizeResult>();
		// A purchase adds a result only when BuyShop gives a prize; the entry's id marks where the
		// prize came from.
		Action<ShopEntry, string> buy = (entry, token) =>
		{
			PrizeData prize = player.BuyShop(entry, token);
			if (prize != null)
				results.Add(new PrizeResult { prizeData = prize, sourceId = entry.Id });
		};
		if (ShopEntry != null)
			buy(ShopEntry, Data);
		else
			foreach (KeyValuePair<string, string> purchase in KeyValueCollection.Parse(Data))
			{
				// Each restored product is matched to its market row by market id; a product with
				// no row is skipped.
				ShopMarketEntry market = DataCache.MasterListShopMarket.GetEntries().Find(entry => entry.MarketId == purchase.Value);
				if (market != null)
					buy(DataCache.MasterListShop.GetEntry(market.ShopId), purchase.Key);
			}
		DataCache.SetPlayerData(player);
		userData = results;
		// A restore answers Ok even when nothing was bought; a direct purchase needs at least one
		// prize.
		return new GameServerCommandResponse(Id, ShopEntry == null || results.Count > 0 ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, null);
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
	public string PlayerId;
	public KeyValueCollection Resources;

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
	/// <summary>
	/// Hides the base Id under the same name: through this type Id is the building id, while code
	/// that holds a GameServerCommand still reads the numeric command id. ToJson sends this field
	/// among the public fields.
	/// </summary>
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

	protected override void ValidateResponse(GameServerCommandResponse response)
	{
		// The opponent arrives under opponentPlayerData; only its id, squad and honor are kept,
		// and expirationTime stays 0.
		PlayerData opponent = (PlayerData)ParametersUtil.FromJson(response.Parameters["opponentPlayerData"], typeof(PlayerData));
		FindOpponentResultData result = new FindOpponentResultData();
		result.playerId = opponent.PlayerId;
		result.squad = opponent.Squad;
		result.honorPoints = opponent.HonorPoints;
		userData = result;
	}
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
	public string PlayerId;
	public string AchievementId;
	public int Iteration;

	public CmdAchievementClaim() : base("CmdAchievementClaim")
	{}

	/// <summary>
	/// Answers the prize of the achievement's iteration, refused unless the player can claim it.
	/// </summary>
	public GameServerCommandResponse CreateResponse(string cookie)
	{
		PlayerData player = DataCache.GetPlayerData(PlayerId);
		// The row must match both the achievement id and the iteration. No row, or a claim the
		// player refuses, gives a null prize and an error.
		AchievementEntry entry = DataCache.MasterListAchievements.GetEntries().Find(achievement => achievement.AchievementId == AchievementId && achievement.Iteration == Iteration);
		PrizeData prize = entry == null ? null : player.ClaimAchievement(entry);
		// The player is saved even when the claim is refused.
		DataCache.SetPlayerData(player);
		userData = new PrizeResult { prizeData = prize, sourceId = AchievementId };
		return new GameServerCommandResponse(Id, prize != null ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, null);
	}
}

public class CmdMasterFeedData : GameServerCommand
{
	public CmdMasterFeedData() : base("CmdMasterFeedData")
	{}
}

public class CmdTransmutationTrade : GameServerCommand
{
	public string PlayerId;
	public List<TransmutationOffer> Offers;

	public CmdTransmutationTrade() : base("CmdTransmutationTrade")
	{}

	/// <summary>
	/// Offers trade the player's items for transmutation points; without offers it is a pull, which
	/// answers the prize the points give. Either is refused when the player cannot make it.
	/// </summary>
	public GameServerCommandResponse CreateResponse(string cookie)
	{
		PlayerData player = DataCache.GetPlayerData(PlayerId);
		// userData is set only for a pull, to its prize; a trade leaves userData unchanged.
		bool done = Offers != null ? player.TransmutationOffer(Offers) : (userData = player.TransmutationPull()) != null;
		DataCache.SetPlayerData(player);
		return new GameServerCommandResponse(Id, done ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, null);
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

	/// <summary>
	/// Gives one of the vault's prizes not yet won as often as the vault holds it; once all are, the vault
	/// is filled again as a new instance.
	/// </summary>
	public GameServerCommandResponse CreateResponse(MasterListVaults vaults, string cookie)
	{
		PlayerData player = DataCache.GetPlayerData(UserId);
		VaultProgressData progress = player.VaultProgress;
		List<VaultPrizeData> prizes = new List<VaultPrizeData>(vaults.GetEntry(VaultId).VaultPrizes);
		// Prizes still available are those won fewer times than the amount the vault holds.
		List<VaultPrizeData> left = prizes.FindAll(prize => progress.GetWonCount(prize.Id) < prize.Amount);
		// With none left, the pick is drawn from all prizes. A vault holding A once and B twice
		// serves three pulls, and the fourth picks from all prizes.
		VaultPrizeData won = (left.Count > 0 ? left : prizes).GetRandom();
		// That fourth pull is counted under InstanceId + 1, which starts the vault's next
		// instance.
		progress.IncrementPrizeWonCount(left.Count > 0 ? progress.InstanceId : progress.InstanceId + 1, won.Id);
		VaultPrizeResult result = new VaultPrizeResult();
		result.prizeData = PrizeData.Create((PrizeType)won.PrizeType, won.PrizeId, won.PrizeAmount);
		result.vaultPrizeId = won.Id;
		// The prize is added to the player here. Saving is left to the caller, which also takes
		// the vault's price.
		player.AddPrize(result.prizeData);
		userData = result;
		return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
	}
}
