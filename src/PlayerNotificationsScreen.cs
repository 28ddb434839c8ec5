using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Screen that lists player notifications and opens a detail panel when one is clicked.
/// </summary>
public class PlayerNotificationsScreen : MonoBehaviour 
{
	public const string GUI_NAME = "PlayerNotifications";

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
		closeNotificationPanel.AddEventListener<GUI3DOnReleaseEvent>(OnPanelCloseClick);
	}
	
	private void OnPanelCloseClick(GUI3DOnReleaseEvent evt)
	{
		Initialize();
	}
	
	/// <summary>
	/// A gift is claimed, an announcement or feature acknowledged and an invitation accepted; the
	/// notification leaves the player's list at once.
	/// </summary>
	private void OnNotificationClaim(PlayerNotificationData notification)
	{
		if (waitingForServer)
			return;
		waitingForServer = true;
		processing.SetActive(true);
		LoginData loginData = GameManager.Instance.LoginData;
		loginData.activeNotifications = System.Array.FindAll(loginData.activeNotifications, n => n != notification);
		List<PlayerNotificationRequestData> request = new List<PlayerNotificationRequestData> { new PlayerNotificationRequestData(notification.Id, PlayerNotificationRequestType.ACCEPT) };
		if (notification.NotificationType == PlayerNotificationType.GIFT)
			GameServer.Instance.ProcessNotification(request, GameServer.Instance.ServerTime, OnSingleGiftNotificationResponse);
		else
			GameServer.Instance.ProcessNotification(request, GameServer.Instance.ServerTime, OnAnnouncementResponse);
	}
	
	/// <summary>
	/// Callbacks for the server reply to an announcement or a single gift claim.
	/// </summary>
	private void OnAnnouncementResponse(bool res, List<PlayerNotificationResponseData> response)
	{
		if (res && response[0].guildData != null)
		{
			GameManager.Instance.LoginData.playerData.SetGuildId(response[0].guildData.Id);
			GameManager.Instance.LoginData.playerData.GuildData = response[0].guildData;
		}
		Initialize();
	}
	
	private void OnSingleGiftNotificationResponse(bool res, List<PlayerNotificationResponseData> response)
	{
		if (res)
			PrizePopup.ShowShopItemPrizePopup(response[0].prizeData, OnPrizePopupClosed);
		else
			Initialize();
	}
	
	private void OnPrizePopupClosed(GUI3DPopup popup, GUI3DPopupManager.PopupResult result)
	{
		Initialize();
	}
	
	/// <summary>
	/// A feature shows in its own panel with its image, the others in the notification panel.
	/// </summary>
	private void OnNotificationItemClick(PlayerNotificationData notification)
	{
		if (waitingForServer)
			return;
		PlayerNotificationGUI panel = (notification.NotificationType == PlayerNotificationType.FEATURE) ? featureNotificationPanelGUI : notificationPanelGUI;
		listContainer.SetActive(false);
		panel.gameObject.SetActive(true);
		closeNotificationPanel.gameObject.SetActive(true);
		panel.Initialize(notification, OnNotificationClaim);
	}
	
	private void OnGui3dInit(GUI3D gui)
	{
		gui3d = gui;
		Initialize();
	}
	
	/// <summary>
	/// Shows the list of the player's notifications, with the panels closed.
	/// </summary>
	private void Initialize()
	{
		waitingForServer = false;
		processing.SetActive(false);
		notificationPanelGUI.gameObject.SetActive(false);
		featureNotificationPanelGUI.gameObject.SetActive(false);
		closeNotificationPanel.gameObject.SetActive(false);
		listContainer.SetActive(true);
		notificationList.Show(new List<PlayerNotificationData>(GameManager.Instance.LoginData.activeNotifications ?? new PlayerNotificationData[0]), OnNotificationItemClick);
	}

}
