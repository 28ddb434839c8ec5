using System;
using UnityEngine;

/// <summary>
/// Plain data holder for one local device reminder; every field is public and unchecked.
/// </summary>
public class LocalNotificationAbs
{
	public string title;
	public string body;
	public string image;

	public string action;

	public bool hasAction;

	public string sound;

	public int applicationIconBadgeNumber;

	public string extraData;

	public object raw;

	/// <summary>
	/// When the device shows it, by the device's clock.
	/// </summary>
	public DateTime fireDate;
}
