/// <summary>
/// Kinds of collection: Hero, Gear and Talent, in that order.
/// </summary>
public enum CollectionType
{
    Hero,
    Gear,
    Talent,
}
