using System.Collections.Generic;
using UnityEngine;
using System;

public class GuildPendingInviteRequestsList
	:
	ScrollList<GuildPendingInviteRequestButton>
{
	private Action<PlayerNotificationData> viewCallback;
	private Action<PlayerNotificationData> acceptCallback;
	private Action<PlayerNotificationData> rejectCallback;
	
	/// <summary>
	/// Buttons are pooled and reused while the list scrolls.
	/// </summary>
	private Pool poolButtons;
	private List<PlayerNotificationData> pendingRequests;
	
	public override void Awake()
	{
	}
	
	protected override void ReturnItem(GuildPendingInviteRequestButton item)
	{
	}

	protected override void SetItemActive(GuildPendingInviteRequestButton item, bool active)
	{
	}


	/// <summary>
	/// The callbacks are given to each button the list creates.
	/// </summary>
	public void Show(List<PlayerNotificationData> pendingRequests,
		Action<PlayerNotificationData> viewCallback,
		Action<PlayerNotificationData> acceptCallback,
		Action<PlayerNotificationData> rejectCallback)
	{
	}
}
