using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Pooled scroll list of guild rows; the click callback is passed to each row.
/// </summary>
public class SelectGuildList : ScrollList<SelectGuildButton>
{
	private List<GuildData> guilds;
	private Action<GuildData> onGuildClicked;
	private Pool poolButtons;
	
    public override void Awake()
    {
    }
	
	protected override void ReturnItem(SelectGuildButton item)
    {
    }
	
	protected override void SetItemActive(SelectGuildButton item, bool active)
    {
    }
	
	public void Show(List<GuildData> guilds, Action<GuildData> onGuildClicked)
    {
    }
}
