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
    /// Static, so the cached chat and its guild id are shared across every chat instance.
    /// </summary>
    private static string chatEntriesGuildId;
    /// <summary>
    /// Starts as null, meaning nothing is cached yet.
    /// </summary>
    private static List<ChatEntryData> chatEntries = null;

    private List<ChatEntryData> chatEntriesReverse;

    public void Awake()
    {
    }

    public void Init()
    {
    }

    private void OnReadGuildChatComplete(bool res, List<ChatEntryData> entries)
    {
    }

    private void UpdateList()
    {
    }

    private void OnSendMessageClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnAddGuildChatEntryComplete(bool res, ChatEntryData entry)
    {
    }

    private void OnRequestGoldClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnRequestBoostClick(GUI3DOnReleaseEvent evt)
    {
    }

    private void OnChatEntryClicked(ChatEntryData entry)
    {
    }
}
