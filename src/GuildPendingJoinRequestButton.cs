/*
 * List row for a player asking to join the guild, showing name and honour points. Init stores the
 * request and the view, accept and reject callbacks. Accept and reject disable both answer buttons
 * before calling back, so a row answers once until Init enables them again, while view stays
 * usable.
 */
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
	/// Kept so every button hands the same request back to the screen's callbacks.
	/// </summary>
	private PendingJoinGuildRequestData pendingRequestData;
	private Action<PendingJoinGuildRequestData> viewCallback;
	private Action<PendingJoinGuildRequestData> acceptCallback;
	private Action<PendingJoinGuildRequestData> rejectCallback;

	protected override void Awake()
	{
		base.Awake();
		viewButton.AddEventListener<GUI3DOnReleaseEvent>(OnViewClick);
		acceptButton.AddEventListener<GUI3DOnReleaseEvent>(OnAcceptClick);
		rejectButton.AddEventListener<GUI3DOnReleaseEvent>(OnRejectClick);
	}

	public void Init(
		PendingJoinGuildRequestData pendingRequestData, 
		Action<PendingJoinGuildRequestData> viewCallback,
		Action<PendingJoinGuildRequestData> acceptCallback,
		Action<PendingJoinGuildRequestData> rejectCallback)
	{
		this.pendingRequestData = pendingRequestData;
		this.viewCallback = viewCallback;
		this.acceptCallback = acceptCallback;
		this.rejectCallback = rejectCallback;
		nameText.Text = pendingRequestData.playerName;
		honorPointsText.Text = pendingRequestData.playerHonorPoints.ToString();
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
