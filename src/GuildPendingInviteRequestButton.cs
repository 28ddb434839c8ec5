/*
 * List row for a guild's invitation to the player, showing the guild's name and average honour
 * points. Init stores the notification and three callbacks. View passes the notification on.
 * Accept and reject first disable both answer buttons, so a row sends one answer until Init
 * enables them again.
 */
using System;
using UnityEngine;

public class GuildPendingInviteRequestButton : GUI3DObject
{
	public GUI3DText nameText;
	public GUI3DText honorPointsText;
	public GUI3DButton viewButton;
	public GUI3DButton acceptButton;
	public GUI3DButton rejectButton;

	private PlayerNotificationData pendingRequestData;
	private Action<PlayerNotificationData> viewCallback;
	private Action<PlayerNotificationData> acceptCallback;
	private Action<PlayerNotificationData> rejectCallback;

	protected override void Awake()
	{
		base.Awake();
		viewButton.AddEventListener<GUI3DOnReleaseEvent>(OnViewClick);
		acceptButton.AddEventListener<GUI3DOnReleaseEvent>(OnAcceptClick);
		rejectButton.AddEventListener<GUI3DOnReleaseEvent>(OnRejectClick);
	}

	public void Init(
		PlayerNotificationData pendingRequestData,
		Action<PlayerNotificationData> viewCallback,
		Action<PlayerNotificationData> acceptCallback,
		Action<PlayerNotificationData> rejectCallback)
	{
		this.pendingRequestData = pendingRequestData;
		this.viewCallback = viewCallback;
		this.acceptCallback = acceptCallback;
		this.rejectCallback = rejectCallback;
		// Reads the guild summary carried in the notification, so the row is drawn without a
		// server call.
		nameText.Text = pendingRequestData.Guild.name;
		honorPointsText.Text = pendingRequestData.Guild.averageHonorPoints.ToString();
		EnableButtons();
	}

	private void OnViewClick(GUI3DOnReleaseEvent evt)
	{
		viewCallback(pendingRequestData);
	}

	private void OnAcceptClick(GUI3DOnReleaseEvent evt)
	{
		DisableButtons();
		acceptCallback(pendingRequestData);
	}

	private void OnRejectClick(GUI3DOnReleaseEvent evt)
	{
		DisableButtons();
		rejectCallback(pendingRequestData);
	}

	/// <summary>
	/// Only the answer buttons change; view stays usable throughout.
	/// </summary>
	public void EnableButtons()
	{
		acceptButton.SetEnable(true);
		rejectButton.SetEnable(true);
	}

	public void DisableButtons()
	{
		acceptButton.SetEnable(false);
		rejectButton.SetEnable(false);
	}
}
