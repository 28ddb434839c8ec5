/// <summary>
/// Fixes MasterList's type arguments to this class and ConsumeWithPrizesMasterListEntry.
/// </summary>
public class MasterListConsumeWithPrizes : MasterList<MasterListConsumeWithPrizes, ConsumeWithPrizesMasterListEntry>
{
}
