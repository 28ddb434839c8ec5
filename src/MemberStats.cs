using System.Collections.Generic;

public class MemberStats
{
    private Dictionary<CollectionType, List<AttributeModifiers>> collections = new Dictionary<CollectionType, List<AttributeModifiers>>();

    /// <summary>
    /// The stats of one kind that every squad member takes into battle.
    /// </summary>
    public List<AttributeModifiers> GetCollection(CollectionType type)
    {
        List<AttributeModifiers> collection;
        if (!collections.TryGetValue(type, out collection))
        {
            collection = new List<AttributeModifiers>();
            collections[type] = collection;
        }
        return collection;
    }
}
