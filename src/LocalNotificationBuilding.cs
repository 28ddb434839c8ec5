using DataTypes;
using DeterministicSimulation;

using ExtensionMethods;
using Map;

/// <summary>
/// Reminder provider for buildings; it declares no members of its own.
/// </summary>
public class LocalNotificationBuilding : ILocalNotificationProvider
{

}
