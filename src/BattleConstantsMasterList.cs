/// <summary>
/// Master list of ConstantEntry rows, loaded by DataCache.Load from Data/BattleConstantsMasterList.
/// </summary>
public class BattleConstantsMasterList : MasterList<BattleConstantsMasterList, ConstantEntry>
{
}
