/*
 * Confirmation popup showing the guild the player is about to leave. Its leave button closes with
 * a positive result, and acting on it is left to the caller's close callback.
 */
using UnityEngine;

/// <summary>
/// Popup that shows when leaving a guild
/// </summary>
public class GuildLeaveConfirmationPopup : MonoBehaviour
{
	public const string POPUP_NAME = "GuildLeaveConfirmationPopup";

	private GUI3DPopup popup;
	public GuildLogoGUI guildLogo;
	public GUI3DText guildName;
	public GUI3DButton leaveButton;
	private GuildData guildData;
		
    public void Awake()
	{
		popup = GetComponent<GUI3DPopup>();
		leaveButton.AddEventListener<GUI3DOnReleaseEvent>(evt => popup.Close(GUI3DPopupManager.PopupResult.Positive));
	}
	
	/// <summary>
	/// Callback from popup initialization
	/// </summary>
	private void OnPopupInit(GUI3DPopup popup, object[] Params)
	{
		// The first parameter must be the GuildData; any other type throws on the cast.
		guildData = (GuildData)Params[0];
		ShowGuildData();
	}	
	
	private void ShowGuildData()
	{
		guildLogo.SetLogo(guildData.Logo);
		guildName.Text = guildData.Name;
	}
}
