/// <summary>
/// Fixes MasterList's type arguments to this class and SinglePlayerEntry.
/// </summary>
public class SinglePlayerMasterList : MasterList<SinglePlayerMasterList, SinglePlayerEntry>
{
}
