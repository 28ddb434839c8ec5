/// <summary>
/// SendEvent takes an event id and a payload; calling it has no effect.
/// </summary>
public class MemberInstance
{
    public void SendEvent(MemberEventId eventId, object data)
    {
    }
}
