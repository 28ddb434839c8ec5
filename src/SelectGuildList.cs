/*
 * A scroll list of guild buttons taken from a pool whose template is the first SelectGuildButton
 * among the children, inactive ones included. Show calls ReturnItems, then adds one button per
 * guild in list order, each given the click callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SelectGuildList : ScrollList<SelectGuildButton>
{
	private List<GuildData> guilds;
	private Action<GuildData> onGuildClicked;
	private Pool poolButtons;
	
    public override void Awake()
    {
        // Needs at least one such child; with none the index throws.
        poolButtons = new Pool(GetComponentsInChildren<SelectGuildButton>(true)[0].gameObject, transform);
    }
	
	protected override void ReturnItem(SelectGuildButton item)
    {
        poolButtons.Return(item.gameObject);
    }
	
	protected override void SetItemActive(SelectGuildButton item, bool active)
    {
    }
	
	public void Show(List<GuildData> guilds, Action<GuildData> onGuildClicked)
    {
        ReturnItems();
        this.guilds = guilds;
        this.onGuildClicked = onGuildClicked;
        foreach (GuildData guild in guilds)
        {
            AddItem(poolButtons).Init(guild, onGuildClicked);
        }
    }
}
