using System.Collections.Generic;
using DeterministicSimulation;

/// <summary>
/// Holds an avatar's pending events in the order they were added.
/// </summary>
public class AvatarEventsQueue
{
    List<AvatarEvent> events = new List<AvatarEvent>();

	public AvatarEventsQueue() { }

    public void Clear() { }

	public void Enqueue(AvatarEvent avatarEvent) { }
}
