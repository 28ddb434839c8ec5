/*
 * Searches guilds and joins one. The list read is kept in the session variable "Guilds", so
 * reopening the screen shows the last results and search text without a new query. Clicking a
 * guild joins an open one at once and sends a join request for any other mode. One waiting flag
 * keeps searches and joins from overlapping. An accepted join clears the kept list and goes back
 * to the guild screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class JoinGuildScreen : MonoBehaviour
{
	public const string GUI_NAME = "JoinGuild";
	
	public SelectGuildList selectGuildList;
	public GUI3DTextInput searchText;
	public GUI3DButton searchButton;
	public GameObject noResultsContainer;

	private GUI3DPopup processingPopup = null;
	private GUI3D gui3d;
	private bool waiting = false;	
	/// <summary>
	/// Static, created once under the name "Guilds" and shared across openings.
	/// </summary>
	private static SessionVariable<List<GuildData>> guilds;

	/// <summary>
	/// Static, so the search box gets its last text back when the screen reopens.
	/// </summary>
	static string lastSearchText = null;
	
	public void Awake()
	{
		searchButton.AddEventListener<GUI3DOnReleaseEvent>(OnSearchClick);
		if (guilds == null)
			guilds = SessionVariable<List<GuildData>>.Create("Guilds");
	}
	
	/// <summary>
	/// The guilds of the last search, or the search of them all the first time.
	/// </summary>
	private void OnGui3dInit (GUI3D g)
	{
		gui3d = g;
		searchText.Text = lastSearchText ?? "";
		if (guilds.Value != null)
			OnGuildsListRead(true, guilds.Value);
		else
			OnSearchClick(null);
	}
	
	private void OnGuildsListRead(bool res, System.Collections.Generic.List<GuildData> guilds)
	{
		// The flag clears even on failure, and the shown list stays as it was.
		waiting = false;
		if (!res)
			return;
		// The parameter hides the static field of the same name, hence the class name in front.
		JoinGuildScreen.guilds.Value = guilds;
		noResultsContainer.SetActive(guilds.Count == 0);
		selectGuildList.Show(guilds, OnGuildClicked);
	}
	
	public void Update()
	{
	}
	
	public void OnDisable()
	{
	}
	
	/// <summary>
	/// An open guild is joined; one by invitation is asked.
	/// </summary>
	private void OnGuildClicked(GuildData guild)
	{
		if (waiting)
			return;
		waiting = true;
		// Any mode other than Open goes to the request path.
		if (guild.Mode == GuildMode.Open)
			GameServer.Instance.JoinGuild(guild.Id, GameServer.Instance.ServerTime, OnJoinGuildComplete);
		else
			GameServer.Instance.RequestJoinGuild(guild.Id, GameServer.Instance.ServerTime, OnRequestJoinGuildComplete);
	}
	
	private void OnRequestJoinGuildComplete(bool res, RequestJoinGuildResponse response)
	{
		waiting = false;
		// The popup shows only when the server returns a pending request; closing it with any
		// result goes back to the guild screen.
		if (res && response.pendingRequest != null)
			GUI3DPopupManager.Instance.ShowPopup(PendingJoinGuildRequestPopup.POPUP_NAME, OnPendingJoinGuildRequestPopupClosed);
	}
	
	private void OnPendingJoinGuildRequestPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult res)
	{
		GUI3DManager.Instance.ExecuteTransition("ShowHeroesGuild");
	}
	
	private void OnJoinGuildComplete(bool res, JoinGuildResponse response)
	{
		waiting = false;
		// Only an Accepted status clears the list and leaves; any other status keeps the screen as
		// it is.
		if (res && response.joinStatus == GuildJoinStatus.Accepted)
		{
			guilds.Value = null;
			GUI3DManager.Instance.ExecuteTransition("ShowHeroesGuild");
		}
	}
	
	private void OnSearchClick(GUI3DOnReleaseEvent evt)
	{
		if (waiting)
			return;
		waiting = true;
		// The text is remembered before the request, so it is kept even if the search fails.
		lastSearchText = searchText.Text;
		GameServer.Instance.ListGuilds(lastSearchText, OnGuildsListRead);
	}
}
