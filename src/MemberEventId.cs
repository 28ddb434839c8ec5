/// <summary>
/// Event ids taken by MemberInstance.SendEvent; RandomizeValues is the only one.
/// </summary>
public enum MemberEventId
{
    RandomizeValues,
}
