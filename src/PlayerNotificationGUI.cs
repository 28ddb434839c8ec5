using UnityEngine;

/// <summary>
/// Single player notification entry; the icons tell prizes apart from announcements.
/// </summary>
public class PlayerNotificationGUI : GUI3DObject
{
	public delegate void OnNotificationGUIClick(PlayerNotificationData notification);

	public GUI3DText notificationTitle;
	public GUI3DText notificationDescription;
	public GUI3DButton openNotificationButton;
	public GUI3DObject prizeIcon;
	public GUI3DObject announcementIcon;
	public FeatureNotificationImageGUI featureImage;
	/// <summary>
	/// When true, a shortened description is shown.
	/// </summary>
	public bool shortDescription;	
	
	private PlayerNotificationData notification;
	
	PlayerNotificationGUI.OnNotificationGUIClick callback;  //to call when we press the button
	
	protected override void Awake()
	{
	}
	
	private void OnButtonClick(GUI3DOnReleaseEvent evt)
	{
	}
	
	public void Initialize(PlayerNotificationData notification, PlayerNotificationGUI.OnNotificationGUIClick callback)
	{
	}
		
}
