public class CmdGetQuestTemplate : GameServerCommand
{
    public string QuestId;

    public CmdGetQuestTemplate() : base("CmdGetQuestTemplate")
    {
    }

    /// <summary>
    /// The offline backend's answer: the template of its quest of that id.
    /// </summary>
    public GameServerCommandResponse CreateResponse()
    {
        userData = System.Array.Find(DataCache.Quests, quest => quest.Id == QuestId).Template;
        return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
    }
}
