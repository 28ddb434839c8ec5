/// <summary>
/// Master-list record that names two avatar ids, a result avatar id and a SageTowerLevel.
/// </summary>
public class AvatarCombinationEntry : MasterListEntry
{
	public string ResultAvatarId;
	public string Avatar1Id;
	public string Avatar2Id;
	public int SageTowerLevel;
}
