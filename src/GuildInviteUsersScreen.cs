using System.Collections.Generic;
using UnityEngine;

public class GuildInviteUsersScreen : MonoBehaviour
{
	public const string GUI_NAME = "GuildInviteUsers";

	/// <summary>
	/// Static, so the last search text is kept when the screen is closed and opened again.
	/// </summary>
	private static string lastSearchText = null;

	public GUI3DText invitesText;
	public GUI3DTextInput searchText;
	public GUI3DButton searchButton;
	public GameObject noResultsContainer;
	public GuildInviteMembersList guildInviteMembersList;

	private GUI3D gui3d;
	private GUI3DPopup processingPopup;
	/// <summary>
	/// Set while a server request is in progress.
	/// </summary>
	private bool waiting;

	/// <summary>
	/// Search results kept in the session under "GuildInviteMemberData", so they outlive this
	/// screen.
	/// </summary>
	private static SessionVariable<List<GuildInviteMemberData>> membersToInvite = SessionVariable<List<GuildInviteMemberData>>
		.Create("GuildInviteMemberData");

	public void Awake()
	{
	}

	/// <summary>
	/// Callback from GUI initialization
	/// </summary>
	/// <param name="g"></param>
	private void OnGui3dInit(GUI3D g)
	{
	}

	private void UpdateData()
	{
	}

	/// <summary>
	/// Called by Unity whenever the screen is disabled, not only when it is destroyed.
	/// </summary>
	public void OnDisable()
	{
	}

	private void OnSearchClick(GUI3DOnReleaseEvent evt)
	{
	}

	private void OnFindGuildMembersComplete(bool res, List<GuildInviteMemberData> membersToInvite)
	{
	}

	public void Update()
	{
	}

	private void OnGuildInviteMemberClicked(GuildInviteMemberData inviteMember)
	{
	}

	private void OnRequestInviteGuildComplete(bool res, PendingInviteGuildRequestData result)
	{
	}

	private void OnGuildInviteViewMemberClicked(GuildInviteMemberData inviteMember)
	{
	}

	private void OnGuildInviteMemberSquadPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult res)
	{
	}
}
