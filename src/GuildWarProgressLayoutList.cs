/*
 * Scroll layout that rebuilds its rows from a member list. Show returns every row to a pool made
 * from the first child button, then adds one pooled row per entry; disabling the object returns
 * them all.
 */
using System.Collections.Generic;

public class GuildWarProgressLayoutList : ScrollListLayout<GuildWarProgressButton>
{
    private Pool poolButtons;
    private List<GuildWarMemberData> allEntries;

    public override void Awake()
    {
        poolButtons = new Pool(GetComponentsInChildren<GuildWarProgressButton>(true)[0].gameObject, transform);
    }

    public override void OnDisable()
    {
        ReturnItems();
    }

    protected override void ReturnItem(GuildWarProgressButton item)
    {
        poolButtons.Return(item.gameObject);
    }

    protected override void SetItemActive(GuildWarProgressButton item, bool active)
    {
    }

    public void Show(List<GuildWarMemberData> allEntries)
    {
        ReturnItems();
        this.allEntries = allEntries;
        foreach (GuildWarMemberData entry in allEntries)
            AddItem(poolButtons).Show(entry);
    }
}
