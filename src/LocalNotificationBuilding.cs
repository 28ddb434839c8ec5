using System;
using DeterministicSimulation;


/// <summary>
/// Reminder provider for buildings: the first building upgrade to end.
/// </summary>
public class LocalNotificationBuilding : ILocalNotificationProvider
{
	/// <summary>
	/// The building whose upgrade ends first, if one is running.
	/// </summary>
	private static BuildingData NextUpgradeEnd()
	{
		BuildingData next = null;
		foreach (BuildingData building in GameManager.Instance.LoginData.playerData.Buildings.AllBuildings)
		{
			if (building.UpEndTime > GameServer.Instance.ServerTime && (next == null || building.UpEndTime < next.UpEndTime))
				next = building;
		}
		return next;
	}

	public bool WillSchedule()
	{
		return NextUpgradeEnd() != null;
	}

	public LocalNotificationAbs GetLocalNotification()
	{
		return new LocalNotificationAbs { body = GUI3DLocaleList.GetText("NOTIFICATION_BUILDING"), fireDate = DateTime.Now.AddSeconds(NextUpgradeEnd().UpEndTime - GameServer.Instance.ServerTime) };
	}
}
