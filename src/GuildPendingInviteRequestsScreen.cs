/*
 * Screen with two parts. The first is the guild the player has asked to join, with that request's
 * time left and a cancel button. The second is the guild invitations among the player's
 * notifications. Guild details come from a static cache when its id matches the request, or else
 * from the server. Accepting or rejecting an invitation removes it from the local notifications
 * before the server answers. A successful accept makes the guild the player's own and moves to the
 * guild screen; any other answer redraws the list.
 */
using System;
using UnityEngine;

public class GuildPendingInviteRequestsScreen : MonoBehaviour
{
	public const string GUI_NAME = "GuildPendingInviteRequests";

	public GameObject guildInfoLoading;

	public GameObject guildInfoContainer;
	public GUI3DText guildNameText;
	public GUI3DText guildHonorPoints;
	public GUI3DText guildWarsWon;
	public GuildLogoGUI guildLogo;

	public GUI3DText expirationTimeText;
	public GUI3DButton cancelRequestButton;

	public GameObject noInvitesContainer;

	
	/// <summary>
	/// Time.time of the next countdown redraw, so the text changes once a second rather than every
	/// frame.
	/// </summary>
	private float nextUpdateTime = 0;
	/// <summary>
	/// Static, so a guild read once is reused when the screen opens again for the same request.
	/// </summary>
	private static GuildData guildInfoCache;
	public GuildPendingInviteRequestsList pendingInviteRequestsList;

	private GUI3D gui3d;
	private GUI3DPopup processingPopup;

	public void Awake()
	{
		cancelRequestButton.AddEventListener<GUI3DOnReleaseEvent>(OnCancelRequestClick);
	}

	private void OnCancelRequestClick(GUI3DOnReleaseEvent evt)
	{
		// UpdateGuildInfo runs whatever the answer and hides the panel if the player no longer has
		// a request.
		GameServer.Instance.CancelRequestJoinGuild(ok => UpdateGuildInfo());
	}

	/// <summary>
	/// Callback from GUI initialization
	/// </summary>
	/// <param name="g"></param>
	private void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		UpdateGuildInfo();
		UpdateList();
	}

	public void OnDisable()
	{
	}

	/// <summary>
	/// The guild of the player's own join request, when it has one.
	/// </summary>
	private void UpdateGuildInfo()
	{
		PendingJoinGuildRequestData request = GameManager.Instance.LoginData.playerData.PendingJoinGuildRequest;
		guildInfoLoading.SetActive(request != null);
		// The container stays hidden until OnReadGuildComplete fills it, whether from the cache or
		// from the server.
		guildInfoContainer.SetActive(false);
		if (request == null)
			return;
		if (guildInfoCache != null && guildInfoCache.Id == request.guildId)
			OnReadGuildComplete(true, guildInfoCache);
		else
			GameServer.Instance.ReadGuild(request.guildId, OnReadGuildComplete);
	}

	private void OnReadGuildComplete(bool res, GuildData guild)
	{
		// A failed read leaves the loading indicator on.
		if (!res)
			return;
		guildInfoCache = guild;
		guildInfoLoading.SetActive(false);
		guildInfoContainer.SetActive(true);
		guildNameText.Text = guild.Name;
		guildHonorPoints.Text = guild.TotalHonorPoints.ToString();
		guildWarsWon.Text = guild.WarsWon.ToString();
		guildLogo.SetLogo(guild.Logo);
	}

	private void UpdateExpirationTime()
	{
		PendingJoinGuildRequestData request = GameManager.Instance.LoginData.playerData.PendingJoinGuildRequest;
		if (request != null)
			expirationTimeText.Text = TimeSpan.FromSeconds(Mathf.Max(0, request.expirationTime - GameServer.Instance.ServerTime)).ToString();
		nextUpdateTime = Time.time + 1;
	}

	public void Update()
	{
		if (Time.time >= nextUpdateTime)
			UpdateExpirationTime();
	}

	/// <summary>
	/// The guild invitations among the player's notifications.
	/// </summary>
	private void UpdateList()
	{
		// Null notifications count as none, which shows the no-invites container.
		PlayerNotificationData[] notifications = GameManager.Instance.LoginData.activeNotifications ?? new PlayerNotificationData[0];
		PlayerNotificationData[] invitations = Array.FindAll(notifications, n => n.NotificationType == PlayerNotificationType.GUILD_INVITATION);
		noInvitesContainer.SetActive(invitations.Length == 0);
		pendingInviteRequestsList.Show(new System.Collections.Generic.List<PlayerNotificationData>(invitations), OnPendingInviteRequestViewClicked, OnPendingInviteRequestAcceptClicked, OnPendingInviteRequestRejectClicked);
	}

	/// <summary>
	/// An answered invitation is no longer among the player's notifications.
	/// </summary>
	private void RemoveNotification(PlayerNotificationData notification)
	{
		LoginData loginData = GameManager.Instance.LoginData;
		loginData.activeNotifications = Array.FindAll(loginData.activeNotifications, n => n != notification);
	}

	private void OnPendingInviteRequestViewClicked(PlayerNotificationData pendingRequest)
	{
		GuildInformationPopup.Show(pendingRequest.Guild.id, pendingRequest.NotificationText, pendingRequest.Title);
	}

	private void OnPendingInviteRequestAcceptClicked(PlayerNotificationData pendingRequest)
	{
		// Removed before the request is sent, so the list redrawn after any answer no longer shows
		// it, even when the server refused.
		RemoveNotification(pendingRequest);
		GameServer.Instance.ProcessNotification(pendingRequest, PlayerNotificationRequestType.ACCEPT, GameServer.Instance.ServerTime, OnAcceptGuildInviteRequestComplete);
	}

	private void OnAcceptGuildInviteRequestComplete(bool res, PlayerNotificationResponseData response)
	{
		// A response without guild data counts as failure and only redraws the list.
		if (res && response.guildData != null)
		{
			PlayerData player = GameManager.Instance.LoginData.playerData;
			// Both the guild id and the guild data are set on the player before moving to the
			// guild screen.
			player.SetGuildId(response.guildData.Id);
			player.GuildData = response.guildData;
			GUI3DManager.Instance.ExecuteTransition("ShowHeroesGuild");
		}
		else
			UpdateList();
	}

	private void OnPendingInviteRequestRejectClicked(PlayerNotificationData pendingRequest)
	{
		RemoveNotification(pendingRequest);
		GameServer.Instance.ProcessNotification(pendingRequest, PlayerNotificationRequestType.REJECT, GameServer.Instance.ServerTime, OnRejectGuildInviteRequestComplete);
	}

	private void OnRejectGuildInviteRequestComplete(bool res, PlayerNotificationResponseData response)
	{
		UpdateList();
	}
}
