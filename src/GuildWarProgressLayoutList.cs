using System.Collections.Generic;

public class GuildWarProgressLayoutList : ScrollListLayout<GuildWarProgressButton>
{
    private Pool poolButtons;
    private List<GuildWarMemberData> allEntries;

    public override void Awake()
    {
    }

    public override void OnDisable()
    {
    }

    protected override void ReturnItem(GuildWarProgressButton item)
    {
    }

    protected override void SetItemActive(GuildWarProgressButton item, bool active)
    {
    }

    public void Show(List<GuildWarMemberData> allEntries)
    {
    }
}
