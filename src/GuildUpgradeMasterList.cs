/// <summary>
/// Fixes MasterList's type arguments to this class and GuildUpgradeEntry.
/// </summary>
public class GuildUpgradeMasterList : MasterList<GuildUpgradeMasterList, GuildUpgradeEntry>
{
}
