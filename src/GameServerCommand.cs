/*
 * Base of every server command: a name, an id that GameServerClient sets when it queues the
 * command, and two callbacks. When a reply comes, HandleResponse runs ValidateResponse and then
 * the success callback for an Ok status. Any other status goes to the error callback with the
 * reply's error description. Subclasses override ValidateResponse to turn the reply into userData,
 * which the success callback receives.
 */
using System.Collections.Generic;

public class GameServerCommand
{
	public delegate void OnResponseOkDelegate(Dictionary<string, object> parameters, object userData);
	public delegate void OnResponseErrorDelegate(GameServerCommandResponseStatus status, string errorDescription);
	
	public const string PARAMETER_ERROR_DESCRIPTION = "error_description";
	
	private string name;
	private int id;
	private Dictionary<string, object> commandParameters;
	private OnResponseOkDelegate onResponseOkCallback;
	private OnResponseErrorDelegate onResponseErrorCallback;
    protected GameServerCommandRegisterDebugInfoWhen registerDebugInfoWhen;
    protected DebugInfoData debugInfo = null;
	protected object userData;

	public GameServerCommand(string name)
	{
		this.name = name;
		commandParameters = new Dictionary<string, object>();
	}
	
	public string Name
	{
		get
		{ return name; }
	}

	public int Id
	{
		get
		{ return id; }
		set
		{ id = value; }
	}

	public string CommandId
	{
		get
		{ return id.ToString(); }
	}
	
	public DebugInfoData DebugInfo
	{
		set
		{ debugInfo = value; }
	}

	public OnResponseOkDelegate OnResponseOkCallback
	{
		set
		{ onResponseOkCallback = value; }
	}

	public OnResponseErrorDelegate OnResponseErrorCallback
	{
		set
		{ onResponseErrorCallback = value; }
	}
	
	public void HandleResponse(GameServerCommandResponse response)
	{
		if (response.Status == GameServerCommandResponseStatus.Ok)
		{
			ValidateResponse(response);
			// Both callbacks must be set before a reply arrives; they are called without a null
			// check.
			onResponseOkCallback(response.Parameters, userData);
		}
		else
		{
			// Missing parameters or a missing description both give a null description.
			object description = null;
			if (response.Parameters != null)
				response.Parameters.TryGetValue(PARAMETER_ERROR_DESCRIPTION, out description);
			onResponseErrorCallback(response.Status, (string)description);
		}
	}

	protected virtual void ValidateResponse(GameServerCommandResponse response)
	{}
	
	public virtual void Clear()
	{
		// Resets the id to 0, below any id the client hands out, and empties the parameters;
		// callbacks and userData stay.
		id = 0;
		commandParameters.Clear();
	}
}
