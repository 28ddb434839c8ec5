using System;
using UnityEngine;

public class GuildPendingJoinRequestButton : GUI3DObject
{
	public GUI3DText nameText;
	public GUI3DText honorPointsText;
	public GUI3DButton viewButton;
	public GUI3DButton acceptButton;
	public GUI3DButton rejectButton;

	/// <summary>
	/// Join requests use PendingJoinGuildRequestData, not notifications.
	/// </summary>
	private PendingJoinGuildRequestData pendingRequestData;
	private Action<PendingJoinGuildRequestData> viewCallback;
	private Action<PendingJoinGuildRequestData> acceptCallback;
	private Action<PendingJoinGuildRequestData> rejectCallback;

	protected override void Awake()
	{
	}

	/// <summary>
	/// All three callbacks are taken per button, so actions stay with the screen that owns the
	/// list.
	/// </summary>
	public void Init(
		PendingJoinGuildRequestData pendingRequestData, 
		Action<PendingJoinGuildRequestData> viewCallback,
		Action<PendingJoinGuildRequestData> acceptCallback,
		Action<PendingJoinGuildRequestData> rejectCallback)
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
