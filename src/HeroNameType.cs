/// <summary>
/// Hero name types: Brute, Order, Mystic, Evil and Female.
/// </summary>
public enum HeroNameType
{
    Brute,
    Order,
    Mystic,
    Evil,
    Female
}
