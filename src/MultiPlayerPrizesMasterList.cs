/// <summary>
/// Fixes MasterList's type arguments to this class and MultiPlayerPrizeEntry.
/// </summary>
public class MultiPlayerPrizesMasterList : MasterList<MultiPlayerPrizesMasterList, MultiPlayerPrizeEntry>
{
}
