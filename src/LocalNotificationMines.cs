using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Reminder provider for mines; it declares no members of its own.
/// </summary>
public class LocalNotificationMines : ILocalNotificationProvider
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
