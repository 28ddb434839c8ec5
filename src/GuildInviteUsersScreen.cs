/*
 * Screen for finding players and inviting them to the player's guild. A search sends the typed
 * text to the server and stores the players found in a session variable. Through that variable,
 * and a static for the last search text, results survive leaving and reopening the screen.
 * UpdateData redraws the pending invitation count and the list after init, after each search and
 * after each invitation answer. Invitations come from a row's button or from the squad popup's
 * invite.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildInviteUsersScreen : MonoBehaviour
{
	public const string GUI_NAME = "GuildInviteUsers";

	/// <summary>
	/// Static so the typed text survives the screen being disabled; written in OnDisable and read
	/// in OnGui3dInit.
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
	/// True while a search is pending; further searches are ignored until it answers.
	/// </summary>
	private bool waiting;

	private static SessionVariable<List<GuildInviteMemberData>> membersToInvite = SessionVariable<List<GuildInviteMemberData>>
		.Create("GuildInviteMemberData");

	public void Awake()
	{
		searchButton.AddEventListener<GUI3DOnReleaseEvent>(OnSearchClick);
	}

	/// <summary>
	/// Callback from GUI initialization
	/// </summary>
	/// <param name="g"></param>
	private void OnGui3dInit(GUI3D g)
	{
		gui3d = g;
		searchText.Text = lastSearchText ?? "";
		UpdateData();
	}

	/// <summary>
	/// The guild's invitations and the players of the last search, those invited marked.
	/// </summary>
	private void UpdateData()
	{
		GuildData guild = GameManager.Instance.LoginData.playerData.GuildData;
		// No search yet in this session leaves the variable null, shown as an empty list with the
		// no-results container.
		List<GuildInviteMemberData> members = membersToInvite.Value ?? new List<GuildInviteMemberData>();
		invitesText.Text = guild.PendingInviteGuildRequests.Count.ToString();
		noResultsContainer.SetActive(members.Count == 0);
		guildInviteMembersList.Show(members, OnGuildInviteMemberClicked, OnGuildInviteViewMemberClicked);
	}

	public void OnDisable()
	{
		lastSearchText = searchText.Text;
	}

	private void OnSearchClick(GUI3DOnReleaseEvent evt)
	{
		if (waiting)
			return;
		waiting = true;
		GameServer.Instance.FindGuildMembers(searchText.Text, OnFindGuildMembersComplete);
	}

	private void OnFindGuildMembersComplete(bool res, List<GuildInviteMemberData> membersToInvite)
	{
		waiting = false;
		// A failed search keeps the previous results.
		if (res)
			GuildInviteUsersScreen.membersToInvite.Value = membersToInvite;
		UpdateData();
	}

	public void Update()
	{
	}

	private void OnGuildInviteMemberClicked(GuildInviteMemberData inviteMember)
	{
		GameServer.Instance.RequestInviteGuild(inviteMember.PlayerId, GameServer.Instance.ServerTime, OnRequestInviteGuildComplete);
	}

	private void OnRequestInviteGuildComplete(bool res, PendingInviteGuildRequestData result)
	{
		// Redraws whatever the answer, rebuilding the rows and enabling their invite buttons
		// again.
		UpdateData();
	}

	/// <summary>
	/// The popup's Invite closes it positively.
	/// </summary>
	private void OnGuildInviteViewMemberClicked(GuildInviteMemberData inviteMember)
	{
		GuildInviteMemberSquadPopup.Show(inviteMember, (popup, res) => {
			if (res == GUI3DPopupManager.PopupResult.Positive)
				OnGuildInviteMemberClicked(inviteMember);
			// The list is redrawn after either result.
			OnGuildInviteMemberSquadPopupClosed(popup, res);
		});
	}

	private void OnGuildInviteMemberSquadPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult res)
	{
		UpdateData();
	}
}
