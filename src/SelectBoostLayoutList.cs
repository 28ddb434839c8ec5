/*
 * A scrolling list of boost buttons drawn from a pool. The pool is built from the first
 * SelectBoostButton found among the children, inactive ones included. Show returns the current
 * buttons to the pool, then adds one per boost with the click callback. Disabling the list also
 * returns them.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class SelectBoostLayoutList : ScrollListLayout<SelectBoostButton>
{
	Pool poolSelectBoostButton;

	List<BoostEntry> boosts;
    System.Action<BoostEntry> boostClickedCallback;

    public override void Awake()
    {
        // The first child button is the pool's template, so the hierarchy must hold at least one.
        poolSelectBoostButton = new Pool(GetComponentsInChildren<SelectBoostButton>(true)[0].gameObject, transform);
    }

    public override void OnDisable()
    {
        ReturnItems();
    }

	protected override void ReturnItem(SelectBoostButton item)
	{
		poolSelectBoostButton.Return(item.gameObject);
	}

	protected override void SetItemActive(SelectBoostButton item, bool active)
	{
	}
    
	public void Show(List<BoostEntry> boosts, System.Action<BoostEntry> boostClickedCallback)
	{
		ReturnItems();
		this.boosts = boosts;
		this.boostClickedCallback = boostClickedCallback;
		foreach (BoostEntry boost in boosts)
		{
			AddItem(poolSelectBoostButton).Init(boost, boostClickedCallback);
		}
	}
}
