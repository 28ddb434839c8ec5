/// <summary>
/// A member's message, numbered after the chat's last one.
/// </summary>
public class CmdAddGuildChatEntry : GuildCommand
{
    public ChatEntryMessageType MessageType;
    public string MessageText;

    public CmdAddGuildChatEntry(string playerId, ChatEntryMessageType messageType, string messageText) : base("CmdAddGuildChatEntry")
    {
        PlayerId = playerId;
        MessageType = messageType;
        MessageText = messageText;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        // A null member refuses the command before guild is used.
        if (Member(player, out guild) == null)
            return Answer(false, null);
        ChatData chat = DataCache.GetGuildChat(guild.Id);
        // Sequence is one past the entry count: with 4 entries, the new one gets 5.
        ChatEntryData entry = new ChatEntryData { Sequence = chat.Entries.Count + 1, CreationTime = Now, PlayerId = player.PlayerId, MessageType = MessageType, MessageText = MessageText };
        chat.Entries.Add(entry);
        // The whole chat goes back through DataCache.SetGuildChat, which caches and saves it.
        DataCache.SetGuildChat(chat);
        return Answer(true, entry);
    }
}
