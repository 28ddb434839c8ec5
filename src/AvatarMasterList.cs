/// <summary>
/// Master list of AvatarEntry rows, which DataCache keeps as MasterListHeroes.
/// </summary>
public class AvatarMasterList : MasterList<AvatarMasterList, AvatarEntry>
{
}
