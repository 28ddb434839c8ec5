using UnityEngine;

/// <summary>
/// Popup that shows when leaving a guild
/// </summary>
public class GuildLeaveConfirmationPopup : MonoBehaviour
{
	/// <summary>
	/// Data for the logo and name comes in through OnPopupInit parameters.
	/// </summary>
	private GUI3DPopup popup;
	public GuildLogoGUI guildLogo;
	public GUI3DText guildName;
		
    public void Awake()
	{
	}
	
	/// <summary>
	/// Callback from popup initialization
	/// </summary>
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
	}	
	
	private void ShowGuildData()
	{
	}
}
