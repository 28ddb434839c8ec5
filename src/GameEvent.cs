/*
 * EventArgs subclass that adds no data to the base event arguments.
 */
using System;

public class GameEvent : EventArgs
{
}
