/*
 * A list of avatar events. Avatar adds to it during a tick and clears it at the end of OnUpdate;
 * the indexer reads events in the order they were added.
 */
using System.Collections.Generic;
using DeterministicSimulation;

public class AvatarEventsQueue
{
    List<AvatarEvent> events = new List<AvatarEvent>();

	public AvatarEventsQueue() { }

    public void Clear()
    {
        events.Clear();
    }

	public void Enqueue(AvatarEvent avatarEvent)
	{
		events.Add(avatarEvent);
	}

	public int Count
	{
		get { return events.Count; }
	}

	public AvatarEvent this[int index]
	{
		get { return events[index]; }
	}
}
