using DeterministicSimulation;

/// <summary>
/// Reminder provider for frozen heroes; it declares no members of its own.
/// </summary>
public class LocalNotificationFrozenHero : ILocalNotificationProvider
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
