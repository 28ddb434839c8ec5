/// <summary>
/// Fixes MasterList's type arguments to this class and ResourceEntry.
/// </summary>
public class ResourceMasterList : MasterList<ResourceMasterList, ResourceEntry>
{
}
