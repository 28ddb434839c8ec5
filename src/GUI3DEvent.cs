/*
 * Base GUI event that pairs an event name string with a Unity Object target.
 */
using UnityEngine;

public class GUI3DEvent
{
	public string guiEventName;
	public Object target;
}
