/// <summary>
/// Adds no members of its own; it carries only what MasterListEntry declares.
/// </summary>
public class ShopChestRateMasterListEntry : MasterListEntry
{
}
