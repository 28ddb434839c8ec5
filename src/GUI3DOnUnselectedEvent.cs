/*
 * A GUI3DEvent named "GUI3DOnUnselectedEvent", optionally carrying the object it concerns as its
 * target.
 */
using UnityEngine;

public class GUI3DOnUnselectedEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnUnselectedEvent";

	public GUI3DOnUnselectedEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnUnselectedEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
