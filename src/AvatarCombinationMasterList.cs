/// <summary>
/// Master list of AvatarCombinationEntry rows, read by DataCache.Load from
/// Data/AvatarCombinationMasterList.
/// </summary>
public class AvatarCombinationMasterList : MasterList<AvatarCombinationMasterList, AvatarCombinationEntry>
{
}
