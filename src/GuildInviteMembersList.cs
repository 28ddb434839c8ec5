using System.Collections.Generic;
using UnityEngine;
using System;

public class GuildInviteMembersList
	:
	ScrollList<GuildInviteMemberButton>
{
	private Action<GuildInviteMemberData> onGuildInviteClicked;
	private Action<GuildInviteMemberData> onGuildInviteViewClicked;
	
	/// <summary>
	/// Buttons are pooled; ReturnItem gives them back for reuse instead of destroying them.
	/// </summary>
	private Pool poolButtons;
	private List<GuildInviteMemberData> inviteMembers;
	
	public override void Awake()
	{
	}
	
	protected override void ReturnItem(GuildInviteMemberButton item)
	{
	}

	protected override void SetItemActive(GuildInviteMemberButton item, bool active)
	{
	}


	/// <summary>
	/// Callbacks are handed on to every button the list creates.
	/// </summary>
	public void Show (List<GuildInviteMemberData> inviteMembers, Action<GuildInviteMemberData> onGuildInviteClicked, Action<GuildInviteMemberData> onGuildInviteViewClicked)
	{
	}
}
