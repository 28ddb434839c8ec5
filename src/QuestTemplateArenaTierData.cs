/// <summary>
/// A quest tier: the win count that reaches it and the prize it pays.
/// </summary>
public class QuestTemplateArenaTierData
{
    public string Id;
    public string QuestTemplateId;
    public int WinAmount;
    public ServerPrizeData ServerPrize;
}
