/// <summary>
/// An empty class with no members, state or behaviour at all.
/// </summary>
public class DateUtil2
{
}
