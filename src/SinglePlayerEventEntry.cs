/// <summary>
/// One scripted event step of a single-player level: event and action types, a step number and
/// dialogue text with its speaker avatar and quality.
/// </summary>
public class SinglePlayerEventEntry : MasterListEntry
{
	public string SinglePlayerId;
	public SinglePlayerEventType EventType;
	public int Step;
	public SinglePlayerEventActionType ActionType;
	public string DialogueText;
	public string DialogueAvatarId;
	public HeroQuality DialogueAvatarQuality;
}
