/*
 * Schedules a reminder for when single-player energy refills, and is skipped while energy is
 * already at the maximum.
 */
using System;
using UnityEngine;

/// <summary>
/// Reminder provider for energy: the single-player energy full again.
/// </summary>
public class LocalNotificationEnergy : ILocalNotificationProvider
{
	public bool WillSchedule()
	{
		return GameManager.Instance.LoginData.playerData.SpEnergy < GameConstants.SinglePlayerMaxEnergy;
	}

	public LocalNotificationAbs GetLocalNotification()
	{
		PlayerData player = GameManager.Instance.LoginData.playerData;
		// Each missing point takes one recovery period after SpEnergyTime: at 1000, max 10, energy
		// 7 and period 300, this gives 1900.
		int fullTime = player.SpEnergyTime + (GameConstants.SinglePlayerMaxEnergy - player.SpEnergy) * GameConstants.SinglePlayerEnergyRecoveryTime;
		return new LocalNotificationAbs { body = GUI3DLocaleList.GetText("NOTIFICATION_ENERGY"), fireDate = DateTime.Now.AddSeconds(fullTime - GameServer.Instance.ServerTime) };
	}
}
