using System;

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
    }

    public void OnDisable()
    {
    }

    private void OnClick(GUI3DOnReleaseEvent evt)
    {
    }

    public void Init(ChatEntryData entryData, Action<ChatEntryData> onEntryClicked)
    {
    }

    public void EnableButtons()
    {
    }

    public void DisableButtons()
    {
    }

    private void UpdateTime()
    {
    }

    public void Update()
    {
    }
}
