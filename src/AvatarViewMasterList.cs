/// <summary>
/// The MasterList of AvatarViewEntry rows, looked up by avatar id and quality.
/// </summary>
public class AvatarViewMasterList : MasterList<AvatarViewMasterList, AvatarViewEntry>
{
}
