/// <summary>
/// Fixes MasterList's type arguments to this class and WeaponEntry.
/// </summary>
public class WeaponMasterList : MasterList<WeaponMasterList, WeaponEntry>
{
}
