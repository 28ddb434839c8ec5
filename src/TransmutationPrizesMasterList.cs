/// <summary>
/// Fixes MasterList's type arguments to this class and TransmutationPrizeEntry.
/// </summary>
public class TransmutationPrizesMasterList : MasterList<TransmutationPrizesMasterList, TransmutationPrizeEntry>
{
}
