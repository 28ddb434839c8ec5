/// <summary>
/// Fixes MasterList's type arguments to this class and MapNodeEntry.
/// </summary>
public class MapNodeMasterList : MasterList<MapNodeMasterList, MapNodeEntry>
{
}
