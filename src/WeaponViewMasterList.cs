/// <summary>
/// Fixes MasterList's type arguments to this class and WeaponViewEntry.
/// </summary>
public class WeaponViewMasterList : MasterList<WeaponViewMasterList, WeaponViewEntry>
{
}
