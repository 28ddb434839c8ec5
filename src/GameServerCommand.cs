using System.Collections.Generic;

/// <summary>
/// Base for batched commands. The dummy server builds each response with the command's Id, which
/// pairs the two inside a batch.
/// </summary>
public class GameServerCommand
{
	public delegate void OnResponseOkDelegate(Dictionary<string, object> parameters, object userData);
	public delegate void OnResponseErrorDelegate(GameServerCommandResponseStatus status, string errorDescription);
	
	/// <summary>
	/// Key name for an error description in response parameters.
	/// </summary>
	public const string PARAMETER_ERROR_DESCRIPTION = "error_description";
	
	private string name;
	private int id;
	private Dictionary<string, object> commandParameters;
	private OnResponseOkDelegate onResponseOkCallback;
	private OnResponseErrorDelegate onResponseErrorCallback;
    protected GameServerCommandRegisterDebugInfoWhen registerDebugInfoWhen;
    protected DebugInfoData debugInfo = null;

	public GameServerCommand(string name)
	{
	}
	
	public int Id
	{
		get
		{ return id; }
		set
		{}
	}
	
	public DebugInfoData DebugInfo
	{
		set
		{}
	}

	public OnResponseOkDelegate OnResponseOkCallback
	{
		set
		{}
	}

	public OnResponseErrorDelegate OnResponseErrorCallback
	{
		set
		{}
	}
	
	public void HandleResponse(GameServerCommandResponse response)
	{}

	protected virtual void ValidateResponse(GameServerCommandResponse response)
	{}
	
	/// <summary>
	/// Resets the id to 0 and empties the parameters; commandParameters must be non-null here.
	/// </summary>
	public virtual void Clear()
	{
		id = 0;
		commandParameters.Clear();
	}
}
