/*
 * A GUI3DEvent named "GUI3DOnSelectedEvent", optionally carrying the object it concerns as its
 * target.
 */
using UnityEngine;

public class GUI3DOnSelectedEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnSelectedEvent";

	public GUI3DOnSelectedEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnSelectedEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
