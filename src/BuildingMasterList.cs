/// <summary>
/// Master list of BuildingEntry rows, loaded by DataCache.Load.
/// </summary>
public class BuildingMasterList : MasterList<BuildingMasterList, BuildingEntry>
{
}
