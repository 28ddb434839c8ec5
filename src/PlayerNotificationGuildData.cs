/// <summary>
/// The guild a notification refers to: its id, name and average honor.
/// </summary>
public class PlayerNotificationGuildData
{
    public string id;
    public string name;
    public int averageHonorPoints;
}
