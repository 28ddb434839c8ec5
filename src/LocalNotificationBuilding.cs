using DeterministicSimulation;


/// <summary>
/// Reminder provider for buildings; it declares no members of its own.
/// </summary>
public class LocalNotificationBuilding : ILocalNotificationProvider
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
