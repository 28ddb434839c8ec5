/// <summary>
/// Pairs a tutorial event type with its string data; overrideDefaultAction stays false unless set.
/// </summary>
public class TutorialEvent
{
	public TutorialEventType eventType;

	public string data;
	
	public bool overrideDefaultAction;
    	
    public TutorialEvent(TutorialEventType eventType, string data)
	{
		this.eventType = eventType;
		this.data = data;
	}
}
