using UnityEngine;

/// <summary>
/// Popup que muestra la informacion de una guild.
/// </summary>
public class GuildInformationPopup : MonoBehaviour
{
	private GUI3DPopup popup;
	public GameObject guildLoadingContainer;
	public GameObject guildDataContainer;
	public GuildLogoGUI guildLogo;
	public GUI3DText guildName;
	
	/// <summary>
	/// Set when the popup is opened by id; guildData is filled later once the data has been read.
	/// </summary>
	private string guildId;
	private GuildData guildData;
	
    public void Awake()
	{
	}
	
	/// <summary>
	/// Callback from popup initialization
	/// </summary>
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}
	
	private void QueryGuildData()
	{
	}
	
	private void OnGuildDataRead(bool res, GuildData guildData)
	{
	}
	
	private void ShowGuildData()
	{
	}

	/// <summary>
	/// Use this overload when the guild data is already at hand, so it need not be queried.
	/// </summary>
	public static void Show(GuildData guildData, string description, string title)
	{
	}

	/// <summary>
	/// Use this overload when only the id is known; the data is then read before it can be shown.
	/// </summary>
	public static void Show(string guildId, string description, string title)
	{
	}
}
