/*
 * A GUI3DEvent named "GUI3DOnTransitionEndEvent", optionally carrying the object it concerns as
 * its target.
 */
using UnityEngine;

public class GUI3DOnTransitionEndEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnTransitionEndEvent";

	public GUI3DOnTransitionEndEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnTransitionEndEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
