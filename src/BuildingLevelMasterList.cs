/// <summary>
/// Master list of BuildingLevelEntry rows, loaded by DataCache.Load.
/// </summary>
public class BuildingLevelMasterList : MasterList<BuildingLevelMasterList, BuildingLevelEntry>
{
}
