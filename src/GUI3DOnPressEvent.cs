/*
 * A press event whose constructors fill guiEventName with its EventName constant, with an optional
 * target.
 */
using UnityEngine;

public class GUI3DOnPressEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnPressEvent";

	public GUI3DOnPressEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnPressEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
