/*
 * Scroll list of invitable players, with one pooled GuildInviteMemberButton per player. Show
 * returns the old rows to the pool, then builds a row for each player. Anyone whose id matches a
 * pending invite request of the player's guild is marked as invited.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GuildInviteMembersList
	:
	ScrollList<GuildInviteMemberButton>
{
	private Action<GuildInviteMemberData> onGuildInviteClicked;
	private Action<GuildInviteMemberData> onGuildInviteViewClicked;
	
	private Pool poolButtons;
	private List<GuildInviteMemberData> inviteMembers;
	
	public override void Awake()
	{
		// The first GuildInviteMemberButton among the children, inactive ones included, is given
		// to the pool, so the prefab must hold one.
		poolButtons = new Pool(GetComponentsInChildren<GuildInviteMemberButton>(true)[0].gameObject, transform);
	}
	
	protected override void ReturnItem(GuildInviteMemberButton item)
	{
		poolButtons.Return(item.gameObject);
	}

	protected override void SetItemActive(GuildInviteMemberButton item, bool active)
	{
	}


	public void Show (List<GuildInviteMemberData> inviteMembers, Action<GuildInviteMemberData> onGuildInviteClicked, Action<GuildInviteMemberData> onGuildInviteViewClicked)
	{
		ReturnItems();
		this.inviteMembers = inviteMembers;
		this.onGuildInviteClicked = onGuildInviteClicked;
		this.onGuildInviteViewClicked = onGuildInviteViewClicked;
		// Needs the player to be in a guild; the pending invites decide each row's invited mark.
		List<PendingInviteGuildRequestData> invites = GameManager.Instance.LoginData.playerData.GuildData.PendingInviteGuildRequests;
		foreach (GuildInviteMemberData inviteMember in inviteMembers)
			AddItem(poolButtons).Init(inviteMember, invites.Exists(invite => invite.playerId == inviteMember.PlayerId), onGuildInviteClicked, onGuildInviteViewClicked);
	}
}
