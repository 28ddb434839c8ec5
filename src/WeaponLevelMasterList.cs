/// <summary>
/// Fixes MasterList's type arguments to this class and WeaponLevelEntry.
/// </summary>
public class WeaponLevelMasterList : MasterList<WeaponLevelMasterList, WeaponLevelEntry>
{
}
