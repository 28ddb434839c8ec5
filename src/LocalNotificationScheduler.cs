using System.Collections.Generic;

/// <summary>
/// Leaves the providers' reminders with the device while the game is in the background, each at least
/// GameConstants.MinTimeBetweenLocalNotifications seconds after the one before, and takes them back.
/// </summary>
public class LocalNotificationScheduler
{
	private ILocalNotifications localNotifications;
	private ILocalNotificationProvider[] providers;

	public LocalNotificationScheduler(ILocalNotifications localNotifications, params ILocalNotificationProvider[] providers)
	{
		this.localNotifications = localNotifications;
		this.providers = providers;
	}

	public void Schedule()
	{
		List<LocalNotificationAbs> notifications = new List<LocalNotificationAbs>();
		foreach (ILocalNotificationProvider provider in providers)
		{
			if (provider.WillSchedule())
				notifications.Add(provider.GetLocalNotification());
		}
		notifications.Sort((a, b) => a.fireDate.CompareTo(b.fireDate));
		for (int i = 0; i < notifications.Count; i++)
		{
			if (i > 0 && notifications[i].fireDate < notifications[i - 1].fireDate.AddSeconds(GameConstants.MinTimeBetweenLocalNotifications))
				notifications[i].fireDate = notifications[i - 1].fireDate.AddSeconds(GameConstants.MinTimeBetweenLocalNotifications);
			localNotifications.ScheduleLocalNotification(notifications[i]);
		}
	}

	public void Clear()
	{
		localNotifications.CancelAllScheduledLocalNotifications();
		localNotifications.ClearAllReceivedLocalNotifications();
	}
}
