/*
 * Client side of the server link. GameServerClient numbers queued commands and hands the whole
 * queue to a protocol every FLUSH_TIME seconds, or on FlushQueue, but only while no earlier batch
 * is waiting. The protocol sends the batch, and its DoUpdate later passes the replies to
 * HandleResponses. HandleResponses releases the protocol, then lets the queue match replies to
 * commands by id and call each command's callback. GameServerClientProtocolBlacklord posts the
 * batch as JSON over HTTP and turns a transport failure or timeout into a server-error reply for
 * every command.
 */
using System;
using System.Collections.Generic;
using System.Text;

public abstract class GameServerClientProtocol
{
    /// <summary>
    /// When true, each reply batch logs its reply count and the server's CPU time.
    /// </summary>
    public static bool LOG_STATS = false;
	
    /// <summary>
    /// True from Dispatch until HandleResponses or Disconnect. GameServerClient sends no new batch
    /// while it is set.
    /// </summary>
    private bool waiting;

    /// <summary>
    /// The queue whose commands are in flight; its HandleResponses runs their callbacks.
    /// </summary>
    private GameServerCommandQueue queue;
	
    protected GameServerClientProtocol()
    {
    }

    public bool Waiting
    {
        get { return waiting; }
    }

    public void Dispatch(GameServerCommandQueue queue)
    {
        // The queue is stored before DoDispatch, so HandleResponses can reach it whenever the
        // reply arrives.
        this.queue = queue;
        waiting = true;
        DoDispatch(queue.GetCommands());
    }
	
    public void Update()
    {
        DoUpdate();
    }

    public void Disconnect()
    {
        DoDisconnect();
        // The dropped queue is released without HandleResponses, so its commands get no callback
        // at all.
        waiting = false;
        queue = null;
    }
	
    protected void HandleResponses(GameServerCommandResponse[] responses)
    {
        // The queue is taken and the state cleared before the callbacks run. Waiting is therefore
        // already false inside them, and nothing they set off is undone afterwards.
        GameServerCommandQueue handledQueue = queue;
        waiting = false;
        queue = null;
        handledQueue.HandleResponses(responses);
    }
	
    protected abstract void DoDispatch(GameServerCommand[] commands);

    protected abstract void DoUpdate();

    protected abstract void DoDisconnect();
}

//-----------------------------------------------------------------------

public class GameServerClientProtocolBlacklord : GameServerClientProtocol
{
	/// <summary>
	/// The HTTP request in flight; null between batches, which DoUpdate checks first.
	/// </summary>
	private UnityEngine.WWW www;
	/// <summary>
	/// The commands of that request, kept so a failed request can produce one error reply per
	/// command.
	/// </summary>
	private GameServerCommand[] commands;

	/// <summary>
	/// Seconds of Time.time a batch waits for its reply.
	/// </summary>
	public const float TIMEOUT = 30.0f;

	/// <summary>
	/// Time.time by which the reply must have arrived. Time.time is scaled game time, so the
	/// deadline follows the time scale.
	/// </summary>
	private float timeoutTime;

	public GameServerClientProtocolBlacklord()
	{
	}

	protected override void DoDispatch(GameServerCommand[] commands)
	{
		GameServerBatchCommands batch = new GameServerBatchCommands();
		batch.cookie = GameServer.Instance.SessionCookie;
		batch.playerId = GameServer.Instance.PlayerId;
		// Player data is sent only once login data exists; before that the field is null.
		batch.playerData = GameManager.Instance.LoginData == null ? null : GameManager.Instance.LoginData.playerData;
		batch.commands = commands;
		this.commands = commands;
		// The body is the UTF-8 JSON of the whole batch envelope; a WWW built with a body sends a
		// POST to LocalBackendAddress.
		www = new UnityEngine.WWW(BlackLordInfo.LocalBackendAddress, Encoding.UTF8.GetBytes(ParametersUtil.Serialize(batch)));
		timeoutTime = UnityEngine.Time.time + TIMEOUT;
	}

	/// <summary>
	/// A failed or late reply fails each command of the batch as a server error. The reply's time is
	/// taken after the callbacks, where login takes the game's own clock.
	/// </summary>
	protected override void DoUpdate()
	{
		// Returns while there is no request, or while it is still running and the deadline has not
		// passed. Once TIMEOUT seconds go by, an unfinished request is handled as failed.
		if (www == null || (!www.isDone && UnityEngine.Time.time < timeoutTime))
			return;
		GameServerBatchCommandsResponse batch = new GameServerBatchCommandsResponse();
		// A finished request with no error is parsed as JSON and decoded into the reply batch,
		// including its per-command replies.
		if (www.isDone && www.error == null)
		{
			batch = (GameServerBatchCommandsResponse)ParametersUtil.FromJson(ParametersUtil.Parse(www.text), typeof(GameServerBatchCommandsResponse));
		}
		else
		{
			// One error reply per sent command, each carrying that command's id, so the queue
			// matches every command.
			batch.responses = new GameServerCommandResponse[commands.Length];
			for (int i = 0; i < commands.Length; i++)
			{
				batch.responses[i] = new GameServerCommandResponse(commands[i].Id, GameServerCommandResponseStatus.ServerError, null);
				// The description is the transport error if the request finished, otherwise a
				// timeout note with the address and the limit.
				batch.responses[i].SetError(www.isDone ? www.error : "No reply from " + www.url + " in " + TIMEOUT + " seconds");
			}
		}
		// The request and commands are released before HandleResponses, so nothing of this batch
		// is left when the callbacks run.
		DoDisconnect();
		HandleResponses(batch.responses);
		if (LOG_STATS)
			UnityEngine.Debug.Log("Batch of " + batch.responses.Length + " replies, " + batch.cpuTime + " ms on the server");
		// A reply with time 0, such as the error batch built above, leaves the game's clock
		// unchanged.
		if (batch.time != 0)
			GameServer.Instance.SetServerTime(DateTimeOffset.FromUnixTimeSeconds(batch.time).UtcDateTime);
	}

	protected override void DoDisconnect()
	{
		www = null;
		commands = null;
	}
}

//-----------------------------------------------------------------------

public class GameServerBatchCommands
{
	/// <summary>
	/// Batch envelope: the cookie and player id travel with the commands, and the client's player for the
	/// changes the client makes itself.
	/// </summary>
	public string cookie;
	public string playerId;
	public PlayerData playerData;
	public GameServerCommand[] commands;
}

/// <summary>
/// Reply to a batch: a status, the server time in Unix seconds, the server's CPU milliseconds, and
/// the per-command replies.
/// </summary>
public class GameServerBatchCommandsResponse
{
	public int status;
	public int time;
	public int cpuTime;
	public GameServerCommandResponse[] responses;
}

/// <summary>
/// Owns the queue new commands go into and decides when that queue is handed to the protocol.
/// </summary>
public class GameServerClient
{
	/// <summary>
	/// Seconds between automatic flushes.
	/// </summary>
	private const float FLUSH_TIME = 5.0f;

	private GameServerCommandQueue activeCommandQueue;
	private GameServerClientProtocol clientProtocol;
	private bool flush;
	private float nextFlushTime;
	/// <summary>
	/// Ids start at 1 and only grow over the client's lifetime, which lets replies be matched by
	/// id; a cleared command goes back to 0.
	/// </summary>
	private int nextCommandId;

	public GameServerClient(GameServerClientProtocol clientProtocol)
	{
		this.clientProtocol = clientProtocol;
		activeCommandQueue = new GameServerCommandQueue();
		nextFlushTime = UnityEngine.Time.time + FLUSH_TIME;
		nextCommandId = 1;
	}

	public void EnqueueCommand(GameServerCommand command)
	{
		// Every enqueued command gets a fresh id, overwriting any id it had.
		command.Id = nextCommandId++;
		activeCommandQueue.EnqueueCommand(command);
	}

	public bool Waiting
	{
		// Busy while a batch is out or while commands are waiting to be sent.
		get { return clientProtocol.Waiting || activeCommandQueue.GetCommands().Length > 0; }
	}

	public void FlushQueue()
	{
		flush = true;
	}

	public void Disconnect()
	{
		clientProtocol.Disconnect();
	}

	public void Update()
	{
		clientProtocol.Update();
		// The protocol is updated first, so replies that arrive this frame free it and a flush can
		// go out in the same frame.
		if ((flush || UnityEngine.Time.time >= nextFlushTime) && !clientProtocol.Waiting)
			FlushQueueReal();
	}

	private void FlushQueueReal()
	{
		// The timer restarts even when there is nothing to send.
		flush = false;
		nextFlushTime = UnityEngine.Time.time + FLUSH_TIME;
		if (activeCommandQueue.GetCommands().Length == 0)
			return;
		clientProtocol.Dispatch(activeCommandQueue);
		// New commands go into a fresh queue. The dispatched queue stays with the protocol until
		// its replies are handled.
		activeCommandQueue = new GameServerCommandQueue();
	}
}

/// <summary>
/// Reply to one command: the id it answers, a status, and an optional parameter map.
/// </summary>
public class GameServerCommandResponse
{
    private int id;
    private Dictionary<string, object> parameters;
    private GameServerCommandResponseStatus status;
	
    public GameServerCommandResponse(int id, GameServerCommandResponseStatus status, Dictionary<string, object> parameters)
    {
        this.id = id;
        this.status = status;
        this.parameters = parameters;
    }

    public int Id
    {
        get { return id; }
    }

    public GameServerCommandResponseStatus Status
    {
        get { return status; }
    }

    public Dictionary<string, object> Parameters
    {
        get { return parameters; }
    }
	
    public void SetError(string description)
    {
        // Replies may come without parameters, so the map is created when an error is first set.
        if (parameters == null)
            parameters = new Dictionary<string, object>();
        // Overwrites any earlier description.
        parameters[GameServerCommand.PARAMETER_ERROR_DESCRIPTION] = description;
    }
}

public class GameServerCommandQueue
{
    private List<GameServerCommand> commands;

    public GameServerCommandQueue()
    {
        commands = new List<GameServerCommand>();
    }
	
    public void EnqueueCommand(GameServerCommand command)
    {
        commands.Add(command);
    }
	
    public void ClearCommands()
    {
        commands.Clear();
    }

    /// <summary>
    /// Returns a copy, so changing the array leaves the queue unchanged.
    /// </summary>
    public GameServerCommand[] GetCommands()
    {
        return commands.ToArray();
    }

    public void HandleResponses(GameServerCommandResponse[] responses)
    {
        // Each command gets exactly one callback. When several replies carry its id the last one
        // wins, null replies are skipped, and with no reply an error naming the command is made.
        // Replies whose id matches no command are ignored. Commands 4 and 5 with replies [5, null]
        // give 5 its reply and 4 an error.
        foreach (GameServerCommand command in commands)
        {
            GameServerCommandResponse response = null;
            foreach (GameServerCommandResponse candidate in responses)
            {
                if (candidate != null && candidate.Id == command.Id)
                    response = candidate;
            }
            if (response == null)
            {
                response = new GameServerCommandResponse(command.Id, GameServerCommandResponseStatus.Error, null);
                response.SetError("No response for " + command.VerboseToString());
            }
            command.HandleResponse(response);
        }
        // Emptied after the callbacks, so the same commands cannot be answered twice.
        ClearCommands();
    }
}
