/// <summary>
/// Entry type of MasterListCompositions, as DataCache loads it; it has no members of its own.
/// </summary>
public class CompositionMasterListEntry : MasterListEntry
{
}
