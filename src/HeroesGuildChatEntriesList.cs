/*
 * Scroll list of chat entry buttons drawn from a pool built on the first child button. Show
 * returns every current button, then adds and initializes one per entry, in the given order, with
 * the shared click callback.
 */
using System;
using System.Collections.Generic;

public class HeroesGuildChatEntriesList : ScrollList<HeroesGuildChatEntryButton>
{
    private Action<ChatEntryData> onEntryClicked;
    private Pool poolEntriesButtons;
    private List<ChatEntryData> entries;

    public override void Awake()
    {
        poolEntriesButtons = new Pool(GetComponentsInChildren<HeroesGuildChatEntryButton>(true)[0].gameObject, transform);
    }

    protected override void ReturnItem(HeroesGuildChatEntryButton item)
    {
        poolEntriesButtons.Return(item.gameObject);
    }

    protected override void SetItemActive(HeroesGuildChatEntryButton item, bool active)
    {
    }

    public void Show(List<ChatEntryData> entries, Action<ChatEntryData> onEntryClicked)
    {
        ReturnItems();
        this.entries = entries;
        this.onEntryClicked = onEntryClicked;
        foreach (ChatEntryData entry in entries)
            AddItem(poolEntriesButtons).Init(entry, onEntryClicked);
    }
}
