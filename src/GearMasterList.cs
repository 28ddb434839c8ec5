/// <summary>
/// Fixes MasterList's two type arguments: this class itself and GearEntry.
/// </summary>
public class GearMasterList : MasterList<GearMasterList, GearEntry>
{
}
