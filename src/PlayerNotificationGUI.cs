/*
 * One notification's view. Initialize stores the notification and the callback, writes the title
 * and the description (its first line only when shortDescription is set), shows the gift icon for
 * gifts and the announcement icon for any other type, and loads the feature image when there is
 * one. The button hands the stored notification to the callback.
 */
using UnityEngine;

public class PlayerNotificationGUI : GUI3DObject
{
	public delegate void OnNotificationGUIClick(PlayerNotificationData notification);

	public GUI3DText notificationTitle;
	public GUI3DText notificationDescription;
	public GUI3DButton openNotificationButton;
	public GUI3DObject prizeIcon;
	public GUI3DObject announcementIcon;
	public FeatureNotificationImageGUI featureImage;
	public bool shortDescription;	
	
	private PlayerNotificationData notification;
	
	PlayerNotificationGUI.OnNotificationGUIClick callback;  //to call when we press the button
	
	protected override void Awake()
	{
		base.Awake();
		openNotificationButton.AddEventListener<GUI3DOnReleaseEvent>(OnButtonClick);
	}
	
	private void OnButtonClick(GUI3DOnReleaseEvent evt)
	{
		// Initialize has to run first, or the callback is null.
		callback(notification);
	}
	
	public void Initialize(PlayerNotificationData notification, PlayerNotificationGUI.OnNotificationGUIClick callback)
	{
		this.notification = notification;
		this.callback = callback;
		notificationTitle.Text = notification.Title;
		string description = notification.NotificationText ?? "";
		// "Sale\nDetails" gives "Sale" in short form; a null text gives "".
		notificationDescription.Text = shortDescription ? description.Split('\n')[0] : description;
		prizeIcon.gameObject.SetActive(notification.NotificationType == PlayerNotificationType.GIFT);
		announcementIcon.gameObject.SetActive(notification.NotificationType != PlayerNotificationType.GIFT);
		// The feature image may be left unset on the object, and then no image loads.
		if (featureImage != null)
		{
			featureImage.Initialize(notification.NotificationImageURL);
		}
	}
		
}
