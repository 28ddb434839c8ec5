/*
 * Guild chat panel that keeps the chat in a static cache tied to the guild id it was read for.
 * Init drops the cache when the player's guild differs, shows cached entries at once, and asks the
 * server for entries from the last cached sequence. The answer is merged without duplicates and
 * the list redrawn newest first. Sending a message or a gold or boost request posts an entry and,
 * on success, runs Init again to fetch it. Tapping an entry opens the sender's squad popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroesGuildChat : MonoBehaviour
{
    public GUI3DTextInput chatInputText;
    public GUI3DButton sendMessageButton;
    public GUI3DButton requestGoldButton;
    public GUI3DButton requestBoostButton;
    public GameObject loadingContainer;
    public HeroesGuildChatEntriesList chatEntriesList;

    /// <summary>
    /// Guild whose chat is in chatEntries; static so the cache outlives this component.
    /// </summary>
    private static string chatEntriesGuildId;
    private static List<ChatEntryData> chatEntries = null;

    private List<ChatEntryData> chatEntriesReverse;

    public void Awake()
    {
        sendMessageButton.AddEventListener<GUI3DOnReleaseEvent>(OnSendMessageClick);
        requestGoldButton.AddEventListener<GUI3DOnReleaseEvent>(OnRequestGoldClick);
        requestBoostButton.AddEventListener<GUI3DOnReleaseEvent>(OnRequestBoostClick);
    }

    /// <summary>
    /// The cached entries of the player's guild, then those written after them.
    /// </summary>
    public void Init()
    {
        string guildId = GameManager.Instance.LoginData.playerData.GuildId;
        if (chatEntriesGuildId != guildId)
            chatEntries = null;
        chatEntriesGuildId = guildId;
        // The loading indicator shows only when nothing is cached.
        loadingContainer.SetActive(chatEntries == null);
        if (chatEntries != null)
            UpdateList();
        // An empty or missing cache asks from sequence 0; with entries up to sequence 42 it passes
        // 42.
        GameServer.Instance.ReadGuildChat((chatEntries != null && chatEntries.Count > 0) ? chatEntries[chatEntries.Count - 1].Sequence : 0, OnReadGuildChatComplete);
    }

    private void OnReadGuildChatComplete(bool res, List<ChatEntryData> entries)
    {
        // A failed read leaves the loading indicator as it was.
        if (!res)
            return;
        loadingContainer.SetActive(false);
        chatEntries = chatEntries ?? new List<ChatEntryData>();
        // Entries whose sequence is already cached are skipped, so reading again from the last
        // sequence adds no duplicates.
        chatEntries.AddRange(entries.FindAll(entry => !chatEntries.Exists(e => e.Sequence == entry.Sequence)));
        UpdateList();
    }

    /// <summary>
    /// The newest entry first.
    /// </summary>
    private void UpdateList()
    {
        chatEntriesReverse = new List<ChatEntryData>(chatEntries);
        chatEntriesReverse.Reverse();
        chatEntriesList.Show(chatEntriesReverse, OnChatEntryClicked);
    }

    private void OnSendMessageClick(GUI3DOnReleaseEvent evt)
    {
        // Empty input sends nothing.
        if (chatInputText.Text.Length == 0)
            return;
        GameServer.Instance.AddGuildChatEntry(ChatEntryMessageType.Default, chatInputText.Text, OnAddGuildChatEntryComplete);
        // The field is cleared at once, before the server answers.
        chatInputText.Text = "";
    }

    private void OnAddGuildChatEntryComplete(bool res, ChatEntryData entry)
    {
        if (res)
            Init();
    }

    private void OnRequestGoldClick(GUI3DOnReleaseEvent evt)
    {
        GameServer.Instance.AddGuildChatEntry(ChatEntryMessageType.RequestGold, "", OnAddGuildChatEntryComplete);
    }

    private void OnRequestBoostClick(GUI3DOnReleaseEvent evt)
    {
        GameServer.Instance.AddGuildChatEntry(ChatEntryMessageType.RequestBoost, "", OnAddGuildChatEntryComplete);
    }

    /// <summary>
    /// The sender's squad, to kick it when the player's role is above the sender's.
    /// </summary>
    private void OnChatEntryClicked(ChatEntryData entry)
    {
        PlayerData player = GameManager.Instance.LoginData.playerData;
        GuildMemberData sender = player.GuildData.Members.Find(m => m.PlayerId == entry.PlayerId);
        GuildMemberData member = player.GuildData.Members.Find(m => m.PlayerId == player.PlayerId);
        if (sender == null)
            return;
        // Member types are compared by value; confirming the kick popup kicks the sender, then
        // reads the chat again.
        if (sender.MemberType < member.MemberType)
            GuildSquadPopup.ShowKick(null, sender.HonorPoints, sender.PlayerId, squad => GameServer.Instance.KickFromGuild(sender.PlayerId, ok => Init()), null);
        else
            GuildSquadPopup.Show(null, sender.HonorPoints, sender.PlayerId, null);
    }
}
