/*
 * A GUI3DEvent named "GUI3DOnTabChangeEvent"; neither constructor sets Active, so it stays false
 * unless assigned.
 */
using UnityEngine;

public class GUI3DOnTabChangeEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnTabChangeEvent";

	public bool Active;

	public GUI3DOnTabChangeEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnTabChangeEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
