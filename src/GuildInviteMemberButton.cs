using System;
using UnityEngine;

public class GuildInviteMemberButton : GUI3DObject
{
	public GUI3DText nameText;
	public GUI3DText honorPointsText;
	public GUI3DButton inviteButton;
	public GUI3DButton viewButton;

	/// <summary>
	/// Shown instead of the invite button once the player has been invited.
	/// </summary>
	public GameObject invitedContainer;

	private GuildInviteMemberData inviteMemberData;
	private Action<GuildInviteMemberData> inviteCallback;
	private Action<GuildInviteMemberData> viewCallback;

	protected override void Awake()
	{
	}

	/// <summary>
	/// The invited flag sets the initial state, so a reused button does not keep the previous
	/// player's state.
	/// </summary>
	public void Init(GuildInviteMemberData inviteMemberData, bool invited, Action<GuildInviteMemberData> inviteCallback, Action<GuildInviteMemberData> viewCallback)
	{
	}

	/// <summary>
	/// Handler for the invite button; the method name is misspelled.
	/// </summary>
	private void OnIntiveClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnViewClick(GUI3DOnReleaseEvent evt)
	{
	}

	public void EnableButtons()
	{
	}

	public void DisableButtons()
	{
	}

}
