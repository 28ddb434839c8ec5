/*
 * List row for a player who can be invited to the guild, showing name and honour points. Init
 * stores the player and the two callbacks the list passes in. The view button hands the player to
 * its callback. The invite button disables itself before calling back, and Init enables it again.
 */
using System;
using UnityEngine;

public class GuildInviteMemberButton : GUI3DObject
{
	public GUI3DText nameText;
	public GUI3DText honorPointsText;
	public GUI3DButton inviteButton;
	public GUI3DButton viewButton;

	public GameObject invitedContainer;

	private GuildInviteMemberData inviteMemberData;
	private Action<GuildInviteMemberData> inviteCallback;
	private Action<GuildInviteMemberData> viewCallback;

	protected override void Awake()
	{
		base.Awake();
		inviteButton.AddEventListener<GUI3DOnReleaseEvent>(OnInviteClick);
		viewButton.AddEventListener<GUI3DOnReleaseEvent>(OnViewClick);
	}

	public void Init(GuildInviteMemberData inviteMemberData, bool invited, Action<GuildInviteMemberData> inviteCallback, Action<GuildInviteMemberData> viewCallback)
	{
		this.inviteMemberData = inviteMemberData;
		this.inviteCallback = inviteCallback;
		this.viewCallback = viewCallback;
		nameText.Text = inviteMemberData.Name;
		honorPointsText.Text = inviteMemberData.HonorPoints.ToString();
		// An already invited player gets the invited mark instead of the invite button.
		inviteButton.gameObject.SetActive(!invited);
		invitedContainer.SetActive(invited);
		EnableButtons();
	}

	/// <summary>
	/// Handler for the invite button.
	/// </summary>
	private void OnInviteClick(GUI3DOnReleaseEvent evt)
	{
		DisableButtons();
		// Disabled first, so the row is greyed out while the screen's invitation request is
		// pending.
		inviteCallback(inviteMemberData);
	}

	private void OnViewClick(GUI3DOnReleaseEvent evt)
	{
		viewCallback(inviteMemberData);
	}

	public void EnableButtons()
	{
		inviteButton.SetEnable(true);
	}

	public void DisableButtons()
	{
		inviteButton.SetEnable(false);
	}

}
