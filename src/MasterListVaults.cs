/// <summary>
/// Fixes MasterList's type arguments to this class and VaultEntry.
/// </summary>
public class MasterListVaults : MasterList<MasterListVaults, VaultEntry>
{
}
