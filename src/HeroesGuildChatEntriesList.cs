using System;
using System.Collections.Generic;

public class HeroesGuildChatEntriesList : ScrollList<HeroesGuildChatEntryButton>
{
    private Action<ChatEntryData> onEntryClicked;
    private Pool poolEntriesButtons;
    private List<ChatEntryData> entries;

    public override void Awake()
    {
    }

    protected override void ReturnItem(HeroesGuildChatEntryButton item)
    {
    }

    protected override void SetItemActive(HeroesGuildChatEntryButton item, bool active)
    {
    }

    public void Show(List<ChatEntryData> entries, Action<ChatEntryData> onEntryClicked)
    {
    }
}
