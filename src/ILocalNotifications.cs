/// <summary>
/// Schedules, cancels and clears local notifications, and has an Update call.
/// </summary>
public interface ILocalNotifications
{
	void Update();

	void ScheduleLocalNotification(LocalNotificationAbs localNotification);

	void CancelAllScheduledLocalNotifications();

	void ClearAllReceivedLocalNotifications();
}
