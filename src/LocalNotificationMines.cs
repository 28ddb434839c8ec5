using System;
using DeterministicSimulation;
using UnityEngine;

/// <summary>
/// Reminder provider for mines: the mines full.
/// </summary>
public class LocalNotificationMines : ILocalNotificationProvider
{
	/// <summary>
	/// When the mines will be full since their last collect.
	/// </summary>
	private static int FullTime()
	{
		MinesData mines = GameManager.Instance.LoginData.playerData.Buildings.Mines;
		return mines.lastCoinsTime + mines.coinsCapacity * 3600 / mines.coinsProductionPerHour;
	}

	public bool WillSchedule()
	{
		return FullTime() > GameServer.Instance.ServerTime;
	}

	public LocalNotificationAbs GetLocalNotification()
	{
		return new LocalNotificationAbs { body = GUI3DLocaleList.GetText("NOTIFICATION_MINES"), fireDate = DateTime.Now.AddSeconds(FullTime() - GameServer.Instance.ServerTime) };
	}
}
