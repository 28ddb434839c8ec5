/*
 * Lists the defence log's battles as pooled rows: each Show returns every shown row to the pool,
 * then sets up one row per battle with its opponent id and callbacks.
 */
using System;
using UnityEngine;

/// <summary>
/// The defence log's battles, a pooled row each.
/// </summary>
public class SelectBattleList : ScrollList<SelectBattleButton>
{
	private Pool poolBattleButtons;

	public override void Awake()
	{
		// The template is the first SelectBattleButton child, found even if inactive; the pool
		// puts its copies under this list.
		poolBattleButtons = new Pool(GetComponentsInChildren<SelectBattleButton>(true)[0].gameObject, transform);
	}

	protected override void ReturnItem(SelectBattleButton item)
	{
		poolBattleButtons.Return(item.gameObject);
	}

	protected override void SetItemActive(SelectBattleButton item, bool active)
	{
	}

	/// <summary>
	/// revengeOpponentIds is parallel to battles.
	/// </summary>
	public void Show(MultiplayerBattleData[] battles, string[] revengeOpponentIds, Action<MultiplayerBattleData> onReplay, Action<MultiplayerBattleData> onRevenge)
	{
		ReturnItems();
		for (int i = 0; i < battles.Length; i++)
		{
			AddItem(poolBattleButtons).Init(battles[i], revengeOpponentIds[i], onReplay, onRevenge);
		}
	}
}
