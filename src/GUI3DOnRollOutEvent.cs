/*
 * A roll-out event whose constructors fill guiEventName with its EventName constant, with an
 * optional target.
 */
using UnityEngine;

public class GUI3DOnRollOutEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnRollOutEvent";

	public GUI3DOnRollOutEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnRollOutEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
