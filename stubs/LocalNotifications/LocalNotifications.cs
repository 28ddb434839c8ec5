// Stand-in for the device's local notifications (the platform plugin behind ILocalNotifications): no
// device here, so it keeps what is scheduled, and Update moves what is due by the device's clock to
// the received ones. Built with the game, whose interface it implements.
using System;
using System.Collections.Generic;

public class LocalNotifications : ILocalNotifications
{
	public static readonly List<LocalNotificationAbs> Scheduled = new List<LocalNotificationAbs>();
	public static readonly List<LocalNotificationAbs> Received = new List<LocalNotificationAbs>();

	public void Update()
	{
		DateTime now = DateTime.Now;
		Received.AddRange(Scheduled.FindAll(notification => notification.fireDate <= now));
		Scheduled.RemoveAll(notification => notification.fireDate <= now);
	}

	public void ScheduleLocalNotification(LocalNotificationAbs localNotification)
	{
		Scheduled.Add(localNotification);
	}

	public void CancelAllScheduledLocalNotifications()
	{
		Scheduled.Clear();
	}

	public void ClearAllReceivedLocalNotifications()
	{
		Received.Clear();
	}
}
