/*
 * A scrolling list of fusion buttons drawn from a pool. The pool is built from the first
 * SelectFusionButton among the children, inactive ones included. Show returns the current buttons,
 * then adds one per combination. Disabling the list also returns them. SetItemActive turns both
 * buttons of an item on or off.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class SelectFusionLayoutList : ScrollListLayout<SelectFusionButton>
{
	Pool poolSelectFusionButton;

	List<AvatarCombinationEntry> allCombinations;
    Action<AvatarCombinationEntry> combinationClickedCallback;

	public override void Awake()
	{
		// The first child button is the pool's template, so the hierarchy must hold at least one.
		poolSelectFusionButton = new Pool(GetComponentsInChildren<SelectFusionButton>(true)[0].gameObject, transform);
	}

	public override void OnDisable()
	{
		ReturnItems();
	}

	protected override void ReturnItem(SelectFusionButton item)
	{
		poolSelectFusionButton.Return(item.gameObject);
	}

	protected override void SetItemActive(SelectFusionButton item, bool active)
	{
		if (active)
		{
			item.EnableButtons();
		}
		else
		{
			item.DisableButtons();
		}
	}

	public void Show(List<AvatarCombinationEntry> allCombinations, Action<AvatarCombinationEntry> combinationClickedCallback)
	{
		ReturnItems();
		this.allCombinations = allCombinations;
		this.combinationClickedCallback = combinationClickedCallback;
		foreach (AvatarCombinationEntry entry in allCombinations)
		{
			AddItem(poolSelectFusionButton).Init(entry, combinationClickedCallback);
		}
	}
}
