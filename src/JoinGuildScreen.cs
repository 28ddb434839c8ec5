using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Screen for searching for guilds and asking to join one.
/// </summary>
public class JoinGuildScreen : MonoBehaviour
{
	public const string GUI_NAME = "JoinGuild";
	
	public SelectGuildList selectGuildList;
	public GUI3DTextInput searchText;
	public GUI3DButton searchButton;
	public GameObject noResultsContainer;

	private GUI3DPopup processingPopup = null;
	private GUI3D gui3d;
	/// <summary>
	/// Set while a server call is pending, so that a second request is not sent.
	/// </summary>
	private bool waiting = false;	
	/// <summary>
	/// Session-scoped cache of the guilds from the last query.
	/// </summary>
	private static SessionVariable<List<GuildData>> guilds;

	/// <summary>
	/// Static, so the last search text is kept when the screen is opened again.
	/// </summary>
	static string lastSearchText = null;
	
	public void Awake()
	{
	}
	
	private void OnGui3dInit (GUI3D g)
	{
	}
	
	private void OnGuildsListRead(bool res, System.Collections.Generic.List<GuildData> guilds)
	{
	}
	
	public void Update()
	{
	}
	
	public void OnDisable()
	{
	}
	
	private void OnGuildClicked(GuildData guild)
	{
	}
	
	private void OnRequestJoinGuildComplete(bool res, RequestJoinGuildResponse response)
	{
	}
	
	private void OnPendingJoinGuildRequestPopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult res)
	{
	}
	
	private void OnJoinGuildComplete(bool res, JoinGuildResponse response)
	{
	}
	
	private void OnSearchClick(GUI3DOnReleaseEvent evt)
	{
	}
}
