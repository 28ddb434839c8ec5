using DataTypes;
using DeterministicSimulation;
using Services;
using Map;
using UnityEngine;

/// <summary>
/// Reminder provider for mines; it declares no members of its own.
/// </summary>
public class LocalNotificationMines : ILocalNotificationProvider
{

}
