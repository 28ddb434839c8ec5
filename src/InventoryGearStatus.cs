/// <summary>
/// Whether an inventory gear item is available or in use.
/// </summary>
public enum InventoryGearStatus
{
    Available,
    InUse,
}
