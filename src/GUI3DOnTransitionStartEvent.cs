/*
 * A GUI3DEvent named "GUI3DOnTransitionStartEvent", optionally carrying the object it concerns as
 * its target.
 */
using UnityEngine;

public class GUI3DOnTransitionStartEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnTransitionStartEvent";

	public GUI3DOnTransitionStartEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnTransitionStartEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
