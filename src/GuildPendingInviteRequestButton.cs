using System;
using UnityEngine;

public class GuildPendingInviteRequestButton : GUI3DObject
{
	public GUI3DText nameText;
	public GUI3DText honorPointsText;
	public GUI3DButton viewButton;
	public GUI3DButton acceptButton;
	public GUI3DButton rejectButton;

	/// <summary>
	/// Pending invites are held as player notifications, not as join request data.
	/// </summary>
	private PlayerNotificationData pendingRequestData;
	private Action<PlayerNotificationData> viewCallback;
	private Action<PlayerNotificationData> acceptCallback;
	/// <summary>
	/// The view, accept and reject callbacks let the owning screen run the server calls.
	/// </summary>
	private Action<PlayerNotificationData> rejectCallback;

	protected override void Awake()
	{
	}

	public void Init(
		PlayerNotificationData pendingRequestData,
		Action<PlayerNotificationData> viewCallback,
		Action<PlayerNotificationData> acceptCallback,
		Action<PlayerNotificationData> rejectCallback)
	{
	}

	private void OnViewClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnAcceptClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnRejectClick(GUI3DOnReleaseEvent evt)
	{
	}

	public void EnableButtons()
	{
	}

	public void DisableButtons()
	{
	}
}
