/// <summary>
/// Asks to process one notification in a given mode; the empty constructor leaves both fields
/// unset.
/// </summary>
public class PlayerNotificationRequestData
{
    public string NotificationId;
    public PlayerNotificationRequestType ProcessMode;


    public PlayerNotificationRequestData()
    {
    }


    public PlayerNotificationRequestData(string notificationId, PlayerNotificationRequestType processMode)
    {
        NotificationId = notificationId;
        ProcessMode = processMode;
    }
}
