/// <summary>
/// Supplies a local notification and says whether it will be scheduled.
/// </summary>
public interface ILocalNotificationProvider
{
	bool WillSchedule();

	LocalNotificationAbs GetLocalNotification();
}
