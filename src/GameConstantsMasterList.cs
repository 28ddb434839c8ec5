/// <summary>
/// Fixes MasterList's two type arguments: this class itself and ConstantEntry.
/// </summary>
public class GameConstantsMasterList : MasterList<GameConstantsMasterList, ConstantEntry>
{
}
