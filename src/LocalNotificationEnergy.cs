using UnityEngine;

/// <summary>
/// Reminder provider for energy; it declares no members of its own.
/// </summary>
public class LocalNotificationEnergy : ILocalNotificationProvider
{
	public bool WillSchedule()
	{
		return false;
	}

	public LocalNotificationAbs GetLocalNotification()
	{
		return null;
	}
}
