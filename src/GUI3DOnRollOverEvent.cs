/*
 * A roll-over event whose constructors fill guiEventName with its EventName constant, with an
 * optional target.
 */
using UnityEngine;

public class GUI3DOnRollOverEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnRollOverEvent";

	public GUI3DOnRollOverEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnRollOverEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
