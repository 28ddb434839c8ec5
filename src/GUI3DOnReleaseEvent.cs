/*
 * A release event whose constructors fill guiEventName with its EventName constant, with an
 * optional target.
 */
using UnityEngine;

public class GUI3DOnReleaseEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnReleaseEvent";

	public GUI3DOnReleaseEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnReleaseEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
