using UnityEngine;

/// <summary>
/// Refreshes guild-war state at intervals, one request at a time.
/// </summary>
public class GuildWarStateUpdater : MonoBehaviorSingleton<GuildWarStateUpdater>
{
	/// <summary>
	/// Per-client offset for the update time. Clients do not all request at the same moment.
	/// </summary>
	private int randomOffset;
	/// <summary>
	/// Set while a server request is in flight, so LateUpdate does not start another one.
	/// </summary>
	private bool waitingServer;
	private float nextUpdateTime;
	protected override void Initialize()
	{
	}

	public void LateUpdate()
	{
	}

	private void UpdateGuildWarState()
	{
	}

	private void OnGuildWarReadComplete(bool res, GuildWarData warData)
	{
	}

	private void OnGuildWarUpdateStateComplete(bool res)
	{
	}
}
