public class QuestProgressData
{
    /// <summary>
    /// Tracks wins for a single quest id only.
    /// </summary>
    private string Id;
    private int WonCount;

    public void IncrementWonCount(string questId, int val)
    {
    }

    public void SetWonCount(string questId, int val)
    {
    }
}
