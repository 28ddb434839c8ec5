/// <summary>
/// Tracks wins for one quest only: setting another quest's count replaces the stored one, and any
/// other id reads 0.
/// </summary>
public class QuestProgressData
{
    private string Id;
    private int WonCount;

    public void IncrementWonCount(string questId, int val)
    {
        SetWonCount(questId, GetWonCount(questId) + val);
    }

    public void SetWonCount(string questId, int val)
    {
        Id = questId;
        WonCount = val;
    }

    public int GetWonCount(string questId)
    {
        return (Id == questId) ? WonCount : 0;
    }
}
