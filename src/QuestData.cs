/// <summary>
/// Clients treat a quest as expiring 600 seconds earlier than the server does, to absorb clock
/// drift.
/// </summary>
public class QuestData
{
    public const int CLIENT_EXPIRATION_AHEAD_OF_SERVER_TIME = 600;


    public string Id;
    public string QuestTemplateId;
    public int StartTime;
    public int EndTime;

    public QuestTemplateData Template;

    /// <summary>
    /// The seconds the client still counts in the quest, none once it is over.
    /// </summary>
    public int GetSecondsLeft(int serverTime)
    {
        return System.Math.Max(EndTime - CLIENT_EXPIRATION_AHEAD_OF_SERVER_TIME - serverTime, 0);
    }
}
