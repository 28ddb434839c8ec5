/*
 * One chat line: Init shows the sender, the message and its age, and enables the click that hands
 * the entry back through the callback. Update redraws the age about once a second from the server
 * time.
 */
using System;
using UnityEngine;

public class HeroesGuildChatEntryButton : GUI3DObject
{
    public GUI3DButton button;
    public GUI3DText playerNameText;
    public GUI3DText memberTypeText;
    public GUI3DText messageText;
    public GUI3DText timeText;

    private ChatEntryData entryData;
    private float nextUpdateTime;
    private Action<ChatEntryData> onEntryClicked;

    protected override void Awake()
    {
        base.Awake();
        button.AddEventListener<GUI3DOnReleaseEvent>(OnClick);
    }

    public void OnDisable()
    {
    }

    private void OnClick(GUI3DOnReleaseEvent evt)
    {
        onEntryClicked(entryData);
    }

    /// <summary>
    /// The sender's name and role as its guild has them; a request shows its locale text.
    /// </summary>
    public void Init(ChatEntryData entryData, Action<ChatEntryData> onEntryClicked)
    {
        this.entryData = entryData;
        this.onEntryClicked = onEntryClicked;
        GuildMemberData sender = GameManager.Instance.LoginData.playerData.GuildData.Members.Find(m => m.PlayerId == entryData.PlayerId);
        // A sender no longer in the guild shows the raw player id and no role.
        playerNameText.Text = (sender != null) ? sender.Name : entryData.PlayerId;
        memberTypeText.Text = (sender != null) ? sender.MemberType.ToString() : "";
        // Request types look up a locale key from their enum name in upper case: RequestGold gives
        // GUILD_CHAT_REQUESTGOLD.
        messageText.Text = (entryData.MessageType == ChatEntryMessageType.Default) ? entryData.MessageText : GUI3DLocaleList.GetText("GUILD_CHAT_" + entryData.MessageType.ToString().ToUpper());
        UpdateTime();
        EnableButtons();
    }

    public void EnableButtons()
    {
        button.SetEnable(true);
    }

    public void DisableButtons()
    {
        button.SetEnable(false);
    }

    private void UpdateTime()
    {
        // Age in seconds, floored at 0 for entries stamped after the current server time: 90
        // seconds shows 00:01:30.
        timeText.Text = TimeSpan.FromSeconds(Mathf.Max(0, GameServer.Instance.ServerTime - entryData.CreationTime)).ToString();
        nextUpdateTime = Time.time + 1;
    }

    public void Update()
    {
        if (Time.time >= nextUpdateTime)
            UpdateTime();
    }
}
