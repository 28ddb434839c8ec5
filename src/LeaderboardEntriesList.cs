/*
 * A scroll list of leaderboard entry buttons taken from a pool whose template is the first
 * SelectLeaderboardEntryButton among the children, inactive ones included. Show calls ReturnItems,
 * then adds one button per entry in list order, each wired to the click callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LeaderboardEntriesList : ScrollList<SelectLeaderboardEntryButton>
{
	private List<LeaderboardEntryData> entries;
	private Action<LeaderboardEntryData> onEntryClicked;
	private Pool poolEntriesButtons;
	
    public override void Awake()
    {
        // Needs at least one such child; with none the index throws.
        poolEntriesButtons = new Pool(GetComponentsInChildren<SelectLeaderboardEntryButton>(true)[0].gameObject, transform);
    }
	
	protected override void ReturnItem(SelectLeaderboardEntryButton item)
    {
        poolEntriesButtons.Return(item.gameObject);
    }
	
	protected override void SetItemActive(SelectLeaderboardEntryButton item, bool active)
    {
    }
	
	public void Show(Action<LeaderboardEntryData> onEntryClicked, List<LeaderboardEntryData> entries)
    {
        ReturnItems();
        this.entries = entries;
        this.onEntryClicked = onEntryClicked;
        foreach (LeaderboardEntryData entry in entries)
        {
            AddItem(poolEntriesButtons).Init(entry, onEntryClicked);
        }
    }
}
