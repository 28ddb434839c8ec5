/// <summary>
/// Fetches a quest's template. Offline, CreateResponse finds QuestId in DataCache.Quests and
/// returns its template under ResponseParam.QuestTemplate. ValidateResponse turns that parameter
/// from JSON into a QuestTemplateData kept in userData.
/// </summary>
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
        System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>();
        // QuestId must name a quest in DataCache.Quests, since Find gives null otherwise.
        parameters.Add(ResponseParam.QuestTemplate, System.Array.Find(DataCache.Quests, quest => quest.Id == QuestId).Template);
        return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, parameters);
    }

    protected override void ValidateResponse(GameServerCommandResponse response)
    {
        userData = ParametersUtil.FromJson(response.Parameters[ResponseParam.QuestTemplate], typeof(QuestTemplateData));
    }
}
