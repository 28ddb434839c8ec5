// Stand-in for the Blacklord backend, the game's HTTP server: it answers the command batches that
// GameServerClientProtocolBlacklord posts by handing each command to the offline backend's own
// command handling (GameServerClientProtocolDummy), over its own process's data folder (the
// setting UNITY_PERSISTENT_DATA_PATH). A login opens a session whose cookie names the player, whose
// buildings, not the ones sent, the building commands change. Each accepted command is answered with
// the result the backend left on it (its userData, where the client does not read its own from the
// parameters) and the session's player; the commands that only acknowledge a change the client made
// take over the client's player sent with the batch. Its clock runs with the real time.
//   dotnet run --project stubs/Blacklord -- http://127.0.0.1:8085/
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

public static class BlacklordServer
{
	static readonly Dictionary<string, Type> commandTypes = new Dictionary<string, Type>();
	static readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
	static readonly string[] clientChanges = { "CmdSquadModify", "CmdSquadPowerUpsModify", "CmdHireTavernHero", "CmdSacrificeHero",
		"CmdEndHeroCombination", "CmdSpeedupHeroCombination", "CmdCampaignFreezeHero", "CmdCampaignUnfreezeHero", "CmdConsumeGold" };

	public static void Main(string[] args)
	{
		foreach (Type type in typeof(GameServerCommand).Assembly.GetTypes())
		{
			if (typeof(GameServerCommand).IsAssignableFrom(type) && !type.IsGenericType)
				commandTypes[type.Name] = type;
			if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(MasterList<,>))
				commandTypes["CmdRead" + type.Name] = typeof(CmdReadMasterListEntries<,>).MakeGenericType(type.BaseType.GetGenericArguments());
		}
		GameServerClientProtocolDummy backend = new GameServerClientProtocolDummy();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(args[0]);
		listener.Start();
		Console.WriteLine("Listening on " + args[0]);
		Stopwatch clock = Stopwatch.StartNew();
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			Stopwatch cpuTime = Stopwatch.StartNew();
			Hashtable batch = (Hashtable)ParametersUtil.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
			string playerId;
			sessions.TryGetValue((string)batch["cookie"] ?? "", out playerId);
			List<GameServerCommandResponse> responses = new List<GameServerCommandResponse>();
			GameServerCommandQueue queue = new GameServerCommandQueue();
			foreach (Hashtable command in (ArrayList)batch["commands"])
			{
				if (playerId != null && batch["playerData"] is Hashtable && Array.IndexOf(clientChanges, command["name"]) >= 0)
				{
					PlayerData player = DataCache.GetPlayerData(playerId);
					ParametersUtil.SetFromJson(player, (Hashtable)batch["playerData"]);
					DataCache.SetPlayerData(player);
				}
				queue.EnqueueCommand(ReadCommand(command, playerId == null ? null : DataCache.GetPlayerData(playerId), responses));
			}
			Control.Step(Math.Max(0, (float)clock.Elapsed.TotalSeconds - Time.time));
			backend.Dispatch(queue);
			while (backend.Waiting)
			{
				Control.Step(0.1f);
				backend.Update();
			}
			GameServerBatchCommandsResponse reply = new GameServerBatchCommandsResponse();
			reply.time = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
			reply.cpuTime = (int)cpuTime.ElapsedMilliseconds;
			reply.responses = responses.ToArray();
			byte[] body = Encoding.UTF8.GetBytes(ParametersUtil.Serialize(reply));
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	static GameServerCommand ReadCommand(Hashtable json, PlayerData player, List<GameServerCommandResponse> responses)
	{
		Type type = commandTypes[(string)json["name"]];
		GameServerCommand command = (GameServerCommand)RuntimeHelpers.GetUninitializedObject(type);
		command.Id = Convert.ToInt32(json["id"]);
		foreach (DictionaryEntry parameter in (Hashtable)json["commandParameters"])
		{
			FieldInfo field = type.GetField((string)parameter.Key);
			field.SetValue(command, player != null && field.FieldType == typeof(BuildingsData) ? player.Buildings : ParametersUtil.FromJson(parameter.Value, field.FieldType));
		}
		command.OnResponseOkCallback = (parameters, userData) =>
		{
			Dictionary<string, object> reply = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> parameter in parameters ?? reply)
				reply[parameter.Key] = ParametersUtil.ToJson(parameter.Value);
			if (type.GetMethod("ValidateResponse", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType == typeof(GameServerCommand))
				reply[ResponseParam.UserData] = ParametersUtil.ToJson(userData);
			if (player != null)
				reply[ResponseParam.PlayerData] = ParametersUtil.ToJson(player);
			if (command is CmdLogin)
			{
				reply[ResponseParam.SessionCookie] = Guid.NewGuid().ToString("N");
				sessions[(string)reply[ResponseParam.SessionCookie]] = ((CmdLogin)command).Login;
			}
			responses.Add(new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Ok, reply));
		};
		command.OnResponseErrorCallback = (status, description) =>
		{
			GameServerCommandResponse response = new GameServerCommandResponse(command.Id, status, null);
			response.SetError(description);
			responses.Add(response);
		};
		return command;
	}
}
