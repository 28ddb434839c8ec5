/*
 * Popup showing a guild's logo and name. It is built either from guild data already at hand or
 * from a guild id read from the server. The two Show overloads pass one or the other as the first
 * parameter. OnPopupInit tells them apart by type, and the id path shows a loading container until
 * the read answers.
 */
using UnityEngine;

/// <summary>
/// Popup que muestra la informacion de una guild.
/// </summary>
public class GuildInformationPopup : MonoBehaviour
{
	public const string POPUP_NAME = "GuildInformationPopup";

	private GUI3DPopup popup;
	public GameObject guildLoadingContainer;
	public GameObject guildDataContainer;
	public GuildLogoGUI guildLogo;
	public GUI3DText guildName;
	
	private string guildId;
	private GuildData guildData;
	
    public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
	}
	
	/// <summary>
	/// Callback from popup initialization
	/// </summary>
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		// as gives null for a string id, which sends that case down the server read path below.
		guildData = Params[0] as GuildData;
		if (guildData != null)
		{
			ShowGuildData();
			return;
		}
		guildId = (string)Params[0];
		QueryGuildData();
	}
	
	private void QueryGuildData()
	{
		guildLoadingContainer.SetActive(true);
		guildDataContainer.SetActive(false);
		GameServer.Instance.ReadGuild(guildId, OnGuildDataRead);
	}
	
	private void OnGuildDataRead(bool res, GuildData guildData)
	{
		// A failed read leaves the loading container showing.
		if (res)
		{
			this.guildData = guildData;
			ShowGuildData();
		}
	}
	
	private void ShowGuildData()
	{
		guildLoadingContainer.SetActive(false);
		guildDataContainer.SetActive(true);
		guildLogo.SetLogo(guildData.Logo);
		guildName.Text = guildData.Name;
	}

	public static void Show(GuildData guildData, string description, string title)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, null, guildData, description, title);
	}

	public static void Show(string guildId, string description, string title)
	{
		GUI3DPopupManager.Instance.ShowPopup(POPUP_NAME, null, guildId, description, title);
	}
}
