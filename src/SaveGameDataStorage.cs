using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

/// <summary>
/// Keeps each player of the offline backend in a file under Application.persistentDataPath: a
/// checksum line, then the player's fields as JSON. CheckTamper refuses a save whose data no longer
/// matches its checksum.
/// </summary>
public class SaveGameDataStorage
{
	public static readonly SaveGameDataStorage Instance = new SaveGameDataStorage();

	private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
	{
		ReferenceHandler = ReferenceHandler.Preserve,
		TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseFields } }
	};

	private IEncryption encryption = new Encryption();

	public void Save(PlayerData playerData)
	{
		string data = JsonSerializer.Serialize(playerData, jsonOptions);
		File.WriteAllText(GetPath(playerData.PlayerId), encryption.GetMD5(data, playerData.PlayerId) + "\n" + data);
	}

	public PlayerData Load(string playerId)
	{
		string[] save = Read(playerId);
		if (save == null)
			return null;
		return JsonSerializer.Deserialize<PlayerData>(save[1], jsonOptions);
	}

	public List<string> LoadPlayerIds()
	{
		return new List<string>(Directory.GetFiles(Application.persistentDataPath, "*.save")).ConvertAll(Path.GetFileNameWithoutExtension);
	}

	public void Delete(string playerId)
	{
		File.Delete(GetPath(playerId));
	}

	/// <summary>
	/// Guilds are kept beside the players, each as JSON in its own file.
	/// </summary>
	public void SaveGuild(GuildData guildData)
	{
		File.WriteAllText(GetGuildPath(guildData.Id), JsonSerializer.Serialize(guildData, jsonOptions));
	}

	public List<GuildData> LoadGuilds()
	{
		return new List<string>(Directory.GetFiles(Application.persistentDataPath, "*.guild")).ConvertAll(path => JsonSerializer.Deserialize<GuildData>(File.ReadAllText(path), jsonOptions));
	}

	public void DeleteGuild(string guildId)
	{
		File.Delete(GetGuildPath(guildId));
	}

	/// <summary>
	/// A player's notifications are kept beside its save, as JSON.
	/// </summary>
	public void SaveNotifications(string playerId, List<PlayerNotificationData> notifications)
	{
		File.WriteAllText(GetNotificationsPath(playerId), JsonSerializer.Serialize(notifications, jsonOptions));
	}

	public List<PlayerNotificationData> LoadNotifications(string playerId)
	{
		string path = GetNotificationsPath(playerId);
		return File.Exists(path) ? JsonSerializer.Deserialize<List<PlayerNotificationData>>(File.ReadAllText(path), jsonOptions) : new List<PlayerNotificationData>();
	}

	/// <summary>
	/// A player's last defence battle is kept beside its save, as JSON.
	/// </summary>
	public void SaveBattle(MultiplayerBattleData battleData)
	{
		File.WriteAllText(GetBattlePath(battleData.OpponentUserId), JsonSerializer.Serialize(battleData, jsonOptions));
	}

	public List<MultiplayerBattleData> LoadBattles()
	{
		return new List<string>(Directory.GetFiles(Application.persistentDataPath, "*.battle")).ConvertAll(path => JsonSerializer.Deserialize<MultiplayerBattleData>(File.ReadAllText(path), jsonOptions));
	}

	public void DeleteBattle(string playerId)
	{
		File.Delete(GetBattlePath(playerId));
	}

	/// <summary>
	/// A guild's chat is kept beside the guild, as JSON.
	/// </summary>
	public void SaveGuildChat(ChatData chat)
	{
		File.WriteAllText(GetChatPath(chat.Id), JsonSerializer.Serialize(chat, jsonOptions));
	}

	public ChatData LoadGuildChat(string guildId)
	{
		string path = GetChatPath(guildId);
		return File.Exists(path) ? JsonSerializer.Deserialize<ChatData>(File.ReadAllText(path), jsonOptions) : new ChatData { Id = guildId, Entries = new List<ChatEntryData>() };
	}

	/// <summary>
	/// True when the player's save is untouched since it was written (or there is none).
	/// </summary>
	public bool CheckTamper(string playerId, PlayerData playerData)
	{
		string[] save = Read(playerId);
		if (save == null)
			return true;
		return save[0] == encryption.GetMD5(save[1], playerId);
	}

	/// <summary>
	/// The checksum line and the data of the player's save, or null when there is none.
	/// </summary>
	private static string[] Read(string playerId)
	{
		string path = GetPath(playerId);
		if (!File.Exists(path))
			return null;
		return File.ReadAllText(path).Split('\n', 2);
	}

	private static string GetPath(string playerId)
	{
		return Path.Combine(Application.persistentDataPath, playerId + ".save");
	}

	private static string GetNotificationsPath(string playerId)
	{
		return Path.Combine(Application.persistentDataPath, playerId + ".notifications");
	}

	private static string GetGuildPath(string guildId)
	{
		return Path.Combine(Application.persistentDataPath, guildId + ".guild");
	}

	private static string GetChatPath(string guildId)
	{
		return Path.Combine(Application.persistentDataPath, guildId + ".chat");
	}

	private static string GetBattlePath(string playerId)
	{
		return Path.Combine(Application.persistentDataPath, playerId + ".battle");
	}

	private static void UseFields(JsonTypeInfo typeInfo)
	{
		if (typeInfo.Kind != JsonTypeInfoKind.Object)
			return;
		typeInfo.Properties.Clear();
		foreach (FieldInfo field in typeInfo.Type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			JsonPropertyInfo property = typeInfo.CreateJsonPropertyInfo(field.FieldType, field.Name);
			property.Get = field.GetValue;
			property.Set = field.SetValue;
			typeInfo.Properties.Add(property);
		}
		if (typeInfo.CreateObject == null)
			typeInfo.CreateObject = () => RuntimeHelpers.GetUninitializedObject(typeInfo.Type);
	}
}
