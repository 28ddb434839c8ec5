using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screen that lists player notifications and opens a detail panel when one is clicked.
/// </summary>
public class PlayerNotificationsScreen : MonoBehaviour 
{

	public GameObject listContainer;
	public GameObject processing;
	public PlayerNotificationGUI notificationPanelGUI;   //the GUI showed when we want to see more information about a notification
	public PlayerNotificationGUI featureNotificationPanelGUI;   //the GUI showed when it's a featured promotion (the other one if an announcement)
	public PlayerNotificationList notificationList;
	public GUI3DButton closeNotificationPanel;  //close the notificationPanel
	protected GUI3D gui3d;
	
	/// <summary>
	/// Set while a claim or response is pending, so input is not handled twice.
	/// </summary>
	private bool waitingForServer;
		
	public virtual void Awake()
	{
	}
	
	private void OnPanelCloseClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	private void OnNotificationClaim(PlayerNotificationData notification)
	{
	}
	
	/// <summary>
	/// Callbacks for the server reply to an announcement or a single gift claim.
	/// </summary>
	private void OnAnnouncementResponse(bool res, List<PlayerNotificationResponseData> response)
	{
	}
	
	private void OnSingleGiftNotificationResponse(bool res, List<PlayerNotificationResponseData> response)
	{
	}
	
	private void OnPrizePopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
	}
	
	private void OnNotificationItemClick(PlayerNotificationData notification)
	{
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
	}
	
	private void Initialize()
	{
	}

}
