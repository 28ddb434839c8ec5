using UnityEngine;

using System;
using System.Collections.Generic;

/// <summary>
/// Scrolling list of boosts that reuses pooled buttons.
/// </summary>
public class SelectBoostLayoutList : ScrollListLayout<SelectBoostButton>
{
	Pool poolSelectBoostButton;

	List<BoostEntry> boosts;
    System.Action<BoostEntry> boostClickedCallback;

    public override void Awake()
    {
    }

    public override void OnDisable()
    {
    }

	/// <summary>
	/// Items go back to the pool instead of being destroyed.
	/// </summary>
	protected override void ReturnItem(SelectBoostButton item)
	{
	}

	protected override void SetItemActive(SelectBoostButton item, bool active)
	{
	}
    
	public void Show(List<BoostEntry> boosts, System.Action<BoostEntry> boostClickedCallback)
	{
	}
}
