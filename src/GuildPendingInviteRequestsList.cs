/*
 * Scroll list of guild invitations received by the player, with one pooled
 * GuildPendingInviteRequestButton each. Show returns the previous rows to the pool and builds a
 * fresh row per notification, wiring the three callbacks into each one.
 */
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
	
	private Pool poolButtons;
	private List<PlayerNotificationData> pendingRequests;
	
	public override void Awake()
	{
		// The first row among the children, inactive ones included, is given to the pool, so the
		// prefab needs at least one.
		poolButtons = new Pool(GetComponentsInChildren<GuildPendingInviteRequestButton>(true)[0].gameObject, transform);
	}
	
	protected override void ReturnItem(GuildPendingInviteRequestButton item)
	{
		poolButtons.Return(item.gameObject);
	}

	protected override void SetItemActive(GuildPendingInviteRequestButton item, bool active)
	{
	}


	public void Show(List<PlayerNotificationData> pendingRequests,
		Action<PlayerNotificationData> viewCallback,
		Action<PlayerNotificationData> acceptCallback,
		Action<PlayerNotificationData> rejectCallback)
	{
		// Returning the old rows first keeps a redraw from adding to them.
		ReturnItems();
		this.pendingRequests = pendingRequests;
		this.viewCallback = viewCallback;
		this.acceptCallback = acceptCallback;
		this.rejectCallback = rejectCallback;
		foreach (PlayerNotificationData pendingRequest in pendingRequests)
		{
			AddItem(poolButtons).Init(pendingRequest, viewCallback, acceptCallback, rejectCallback);
		}
	}
}
