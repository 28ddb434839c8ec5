/*
 * Polls the server about once a minute while the player's guild has a war not yet in its End
 * state. Each poll sends an update request, then on success a read whose data replaces the guild's
 * war. waitingServer stops overlapping polls until the read or a failure clears it and sets the
 * next time.
 */
using UnityEngine;

public class GuildWarStateUpdater : MonoBehaviorSingleton<GuildWarStateUpdater>
{
	private int randomOffset;
	private bool waitingServer;
	private float nextUpdateTime;
	private const int UPDATE_TIME = 60;

	protected override void Initialize()
	{
		// Ranges from 0 to 9 seconds, since integer Random.Range excludes 10; it delays the first
		// poll and every later one.
		randomOffset = Random.Range(0, UPDATE_TIME / 6);
	}

	/// <summary>
	/// Polls while the player's guild has a war that has not ended.
	/// </summary>
	public void LateUpdate()
	{
		LoginData loginData = GameManager.Instance.LoginData;
		GuildData guild = (loginData != null) ? loginData.playerData.GuildData : null;
		if (!waitingServer && guild != null && guild.ActiveWarData != null && guild.ActiveWarData.State != GuildWarState.End && Time.time >= nextUpdateTime + randomOffset)
			UpdateGuildWarState();
	}

	private void UpdateGuildWarState()
	{
		waitingServer = true;
		GameServer.Instance.UpdateGuildWarState(OnGuildWarUpdateStateComplete);
	}

	private void OnGuildWarReadComplete(bool res, GuildWarData warData)
	{
		waitingServer = false;
		nextUpdateTime = Time.time + UPDATE_TIME;
		if (res)
			GameManager.Instance.LoginData.playerData.GuildData.ActiveWarData = warData;
	}

	private void OnGuildWarUpdateStateComplete(bool res)
	{
		if (res)
			GameServer.Instance.ReadGuildWar(OnGuildWarReadComplete);
		else
			OnGuildWarReadComplete(false, null);
	}
}
