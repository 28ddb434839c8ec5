using DataTypes;
using Extensions;
using Map;
using Services;
using UnityEngine;

/// <summary>
/// Reminder provider for energy; it declares no members of its own.
/// </summary>
public class LocalNotificationEnergy : ILocalNotificationProvider
{

}
