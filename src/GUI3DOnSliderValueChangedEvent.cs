/*
 * A GUI3DEvent that carries a slider's new value and its target. Its name,
 * "GUI3DOnSliderValueChanged", lacks the "Event" suffix, so listeners must match on EventName.
 */
using UnityEngine;

public class GUI3DOnSliderValueChangedEvent : GUI3DEvent
{
	public const string EventName = "GUI3DOnSliderValueChanged";

	public float Value;

	public GUI3DOnSliderValueChangedEvent()
    {
        guiEventName = EventName;
    }

    public GUI3DOnSliderValueChangedEvent(Object target, float sliderValue)
    {
        this.target = target;
        Value = sliderValue;
        guiEventName = EventName;
    }
}
