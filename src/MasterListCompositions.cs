/// <summary>
/// Fixes MasterList's type arguments to this class and CompositionMasterListEntry.
/// </summary>
public class MasterListCompositions : MasterList<MasterListCompositions, CompositionMasterListEntry>
{
}
