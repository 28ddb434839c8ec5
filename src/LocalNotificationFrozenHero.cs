using System;
using DeterministicSimulation;

/// <summary>
/// Reminder provider for frozen heroes: the first frozen hero to be freed.
/// </summary>
public class LocalNotificationFrozenHero : ILocalNotificationProvider
{
	/// <summary>
	/// The node whose hero is freed first, if one is waiting.
	/// </summary>
	private static FrozenHeroNodeData NextNode()
	{
		FrozenHeroProgressData progress = GameManager.Instance.LoginData.playerData.FrozenHeroProgress;
		return progress == null ? null : progress.GetNextToEnd(GameServer.Instance.ServerTime);
	}

	public bool WillSchedule()
	{
		return NextNode() != null;
	}

	public LocalNotificationAbs GetLocalNotification()
	{
		return new LocalNotificationAbs { body = GUI3DLocaleList.GetText("NOTIFICATION_FROZEN_HERO"), fireDate = DateTime.Now.AddSeconds(NextNode().EndTime - GameServer.Instance.ServerTime) };
	}
}
