using System.Xml.Serialization;

/// <summary>
/// Holds once the game has raised its type of event with its data (any data without id); with
/// overrideDefaultAction set, the game leaves out its own reaction to that event.
/// </summary>
public abstract class TutorialConditionEvent : TutorialCondition
{
	[XmlAttribute("type")]
	public TutorialEventType EventType;
	[XmlAttribute("id")]
	public string EventData;
	[XmlAttribute("overrideDefaultAction")]
	public bool OverrideDefaultAction;

	private bool raised;

	protected TutorialConditionEvent(TutorialEventType eventType)
	{
		EventType = eventType;
	}

	public override bool OnEvent(TutorialEvent tutorialEvent)
	{
		if (tutorialEvent.eventType != EventType || (EventData != null && EventData != tutorialEvent.data))
		{
			return false;
		}
		raised = true;
		tutorialEvent.overrideDefaultAction |= OverrideDefaultAction;
		return true;
	}

	public override bool Validate()
	{
		return raised;
	}
}
