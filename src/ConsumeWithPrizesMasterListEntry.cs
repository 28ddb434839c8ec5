/// <summary>
/// Entry type of MasterListConsumeWithPrizes, as DataCache loads it; it has no members of its own.
/// </summary>
public class ConsumeWithPrizesMasterListEntry : MasterListEntry
{
}
