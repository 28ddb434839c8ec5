/// <summary>
/// Master list entry with nothing beyond the inherited string Id.
/// </summary>
public class LimitedTimeSaleMasterListEntry : MasterListEntry
{
}
