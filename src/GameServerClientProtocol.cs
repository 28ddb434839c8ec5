using System.Collections.Generic;

/// <summary>
/// Transport base. Dispatch, Update and Disconnect are public, and subclasses supply DoDispatch,
/// DoUpdate and DoDisconnect. The dummy subclass passes HandleResponses one slot per dispatched
/// command, in command order, and a slot may be null.
/// </summary>
public abstract class GameServerClientProtocol
{
    public static bool LOG_STATS = false;
	
    private bool waiting;

    private GameServerCommandQueue queue;
	
    protected GameServerClientProtocol()
    {
    }

    public void Dispatch(GameServerCommandQueue queue)
    {
    }
	
    public void Update()
    {
    }

    public void Disconnect()
    {
    }
	
    protected void HandleResponses(GameServerCommandResponse[] responses)
    {
    }
	
    protected abstract void DoDispatch(GameServerCommand[] commands);

    protected abstract void DoUpdate();

    protected abstract void DoDisconnect();
}

//-----------------------------------------------------------------------

public class GameServerClientProtocolBlacklord : GameServerClientProtocol
{
	/// <summary>
	/// This transport keeps the dispatched commands next to Unity's WWW request.
	/// </summary>
	private UnityEngine.WWW www;
	private GameServerCommand[] commands;

	public GameServerClientProtocolBlacklord()
	{
	}

	protected override void DoDispatch(GameServerCommand[] commands)
	{
	}

	protected override void DoUpdate()
	{
	}

	protected override void DoDisconnect()
	{
	}
}

//-----------------------------------------------------------------------

public class GameServerBatchCommands
{
	/// <summary>
	/// Batch envelope: the cookie and player id travel with the commands.
	/// </summary>
	public string cookie;
	public string playerId;
	public GameServerCommand[] commands;
}

public class GameServerBatchCommandsResponse
{
	public int status;
	public int time;
	public int cpuTime;
	public GameServerCommandResponse[] responses;
}

public class GameServerClient
{
	private const float FLUSH_TIME = 5.0f;

	private GameServerCommandQueue activeCommandQueue;
	private GameServerClientProtocol clientProtocol;
	private bool flush;
	private float nextFlushTime;
	private int nextCommandId;

	public GameServerClient(GameServerClientProtocol clientProtocol)
	{
	}

	public void EnqueueCommand(GameServerCommand command)
	{
	}

	public void FlushQueue()
	{
	}

	public void Disconnect()
	{
	}

	public void Update()
	{
	}

	private void FlushQueueReal()
	{
	}
}

/// <summary>
/// In the dummy server, every Error response gets SetError right after construction.
/// </summary>
public class GameServerCommandResponse
{
    private int id;
    private Dictionary<string, object> parameters;
    private GameServerCommandResponseStatus status;
	
    public GameServerCommandResponse(int id, GameServerCommandResponseStatus status, Dictionary<string, object> parameters)
    {
    }
	
    public void SetError(string description)
    {
    }
}

public class GameServerCommandQueue
{
    private List<GameServerCommand> commands;

    public GameServerCommandQueue()
    {
    }
	
    public void EnqueueCommand(GameServerCommand command)
    {
    }
	
    public void ClearCommands()
    {
    }

    public void HandleResponses(GameServerCommandResponse[] responses)
    {
    }
}
