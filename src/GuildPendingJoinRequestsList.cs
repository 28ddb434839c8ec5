/*
 * Scroll list of join requests to the player's guild, with one pooled
 * GuildPendingJoinRequestButton each. Show returns the current rows to the pool and builds one per
 * request with the screen's three callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildPendingJoinRequestsList
	:
	ScrollList<GuildPendingJoinRequestButton>
{
	private Action<PendingJoinGuildRequestData> viewCallback;
	private Action<PendingJoinGuildRequestData> acceptCallback;
	private Action<PendingJoinGuildRequestData> rejectCallback;
	
	private Pool poolButtons;
	private List<PendingJoinGuildRequestData> pendingRequests;
	
	public override void Awake()
	{
		// The first row under this object, inactive ones included, is given to the pool, so the
		// prefab must contain one.
		poolButtons = new Pool(GetComponentsInChildren<GuildPendingJoinRequestButton>(true)[0].gameObject, transform);
	}
	
	protected override void ReturnItem(GuildPendingJoinRequestButton item)
	{
		poolButtons.Return(item.gameObject);
	}

	protected override void SetItemActive(GuildPendingJoinRequestButton item, bool active)
	{
	}


	public void Show(List<PendingJoinGuildRequestData> pendingRequests,
		Action<PendingJoinGuildRequestData> viewCallback,
		Action<PendingJoinGuildRequestData> acceptCallback,
		Action<PendingJoinGuildRequestData> rejectCallback)
	{
		// Returning the old rows first keeps a redraw from adding to them.
		ReturnItems();
		this.pendingRequests = pendingRequests;
		this.viewCallback = viewCallback;
		this.acceptCallback = acceptCallback;
		this.rejectCallback = rejectCallback;
		foreach (PendingJoinGuildRequestData pendingRequest in pendingRequests)
		{
			AddItem(poolButtons).Init(pendingRequest, viewCallback, acceptCallback, rejectCallback);
		}
	}
}
