/// <summary>
/// Master list of AvatarLevelEntry rows, read by DataCache.Load from Data/AvatarLevelMasterList.
/// </summary>
public class AvatarLevelMasterList : MasterList<AvatarLevelMasterList, AvatarLevelEntry>
{
}
