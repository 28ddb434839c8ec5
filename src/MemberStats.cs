using System.Collections.Generic;

public class MemberStats
{
    /// <summary>
    /// The stats of one kind that every squad member takes into battle.
    /// </summary>
    public List<AttributeModifiers> GetCollection(CollectionType type)
    {
        return new List<AttributeModifiers>();
    }
}
