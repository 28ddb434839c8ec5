/// <summary>
/// A message for a player, with its kind, text, image link, title, optional prize and guild, and
/// expiry time.
/// </summary>
public class PlayerNotificationData
{
    public string Id;
    public string PlayerId;
    public PlayerNotificationType NotificationType;
    public string NotificationText;
    public string NotificationImageURL;
    public string Title;
    public ServerPrizeData Prize;
    public PlayerNotificationGuildData Guild;
    public int ExpirationTime;
}
