using DataTypes;
using DeterministicSimulation;
using Extensions;

/// <summary>
/// Reminder provider for frozen heroes; it declares no members of its own.
/// </summary>
public class LocalNotificationFrozenHero : ILocalNotificationProvider
{
    
}
