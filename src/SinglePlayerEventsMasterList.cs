/// <summary>
/// Fixes MasterList's type arguments to this class and SinglePlayerEventEntry.
/// </summary>
public class SinglePlayerEventsMasterList : MasterList<SinglePlayerEventsMasterList, SinglePlayerEventEntry>
{
}
