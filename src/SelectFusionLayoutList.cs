using UnityEngine;

using System;
using System.Collections.Generic;

/// <summary>
/// Scrolling list of fusion combinations built from pooled buttons.
/// </summary>
public class SelectFusionLayoutList : ScrollListLayout<SelectFusionButton>
{
	Pool poolSelectFusionButton;

	List<AvatarCombinationEntry> allCombinations;
    Action<AvatarCombinationEntry> combinationClickedCallback;

	public override void Awake()
	{
	}

	public override void OnDisable()
	{
	}

	protected override void ReturnItem(SelectFusionButton item)
	{
	}

	protected override void SetItemActive(SelectFusionButton item, bool active)
	{
    }

	public void Show(List<AvatarCombinationEntry> allCombinations, Action<AvatarCombinationEntry> combinationClickedCallback)
	{
    }
}
