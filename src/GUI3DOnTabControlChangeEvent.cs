/*
 * A GUI3DEvent named "GUI3DOnTabControlChangeEvent"; neither constructor sets ActiveTab, so it
 * stays null until assigned.
 */
using UnityEngine;

public class GUI3DOnTabControlChangeEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnTabControlChangeEvent";

	public GUI3DTab ActiveTab;

	public GUI3DOnTabControlChangeEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnTabControlChangeEvent(Object target)
    {
        this.target = target;
        guiEventName = EventName;
    }
}
