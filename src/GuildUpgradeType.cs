/// <summary>
/// Guild upgrades: none, capacity, or shop.
/// </summary>
public enum GuildUpgradeType
{
    None,
    GuildCapacity,
    GuildShop
}
