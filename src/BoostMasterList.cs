/// <summary>
/// Master list of BoostEntry rows; BoostGUI looks up active boosts in its Instance.
/// </summary>
public class BoostMasterList : MasterList<BoostMasterList, BoostEntry>
{
}
