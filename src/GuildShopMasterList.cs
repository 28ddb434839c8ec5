/// <summary>
/// Fixes MasterList's type arguments to this class and GuildShopEntry.
/// </summary>
public class GuildShopMasterList : MasterList<GuildShopMasterList, GuildShopEntry>
{
}
