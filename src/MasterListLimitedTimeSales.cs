/// <summary>
/// Fixes MasterList's type arguments to this class and LimitedTimeSaleMasterListEntry.
/// </summary>
public class MasterListLimitedTimeSales : MasterList<MasterListLimitedTimeSales, LimitedTimeSaleMasterListEntry>
{
}
