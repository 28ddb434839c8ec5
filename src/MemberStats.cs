public class MemberStats
{
    public object GetCollection(CollectionType type)
    {
        return null;
    }
}
