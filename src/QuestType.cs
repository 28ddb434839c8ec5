/// <summary>
/// Quest kinds on an explicit int base; Arena is the only member, at 0.
/// </summary>
public enum QuestType : int
{
	Arena,
}
